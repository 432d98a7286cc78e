/*
 * Tests for the Bradavia edit fields. Each field is shown, and then a value is committed in one of
 * two ways. Enter focuses the field, sets its text and takes the focus away again. The keyboard
 * popup is typed into with Device.Type and accepted by tapping OK or by an editor action. The
 * tests then check Value and Text. Distance and angle values are compared to a fixed number of
 * decimal places.
 */
using System;
using Android.Widget;
using Bradavia.Components.Input;
using Bradavia.Core.Units;
using Phone;
using Xunit;

namespace Bradavia.Components.Tests
{
    public class InputsTests : ComponentsTest
    {
        /// <summary>Types into a field and moves the focus away, which commits the value.</summary>
        static void Enter(TextView field, string text) => Device.Run(() =>
        {
            // ClearFocus only changes anything on a view that has focus, so the field is focused
            // first.
            field.RequestFocus();
            field.Text = text;
            field.ClearFocus();
        });

        [Theory]
        [InlineData("0", 1)]
        [InlineData("150", 100)]
        [InlineData("42", 42)]
        public void Integer_ClampsToItsLimits(string typed, int expected)
        {
            var field = Show(() => new BradaviaEditInteger(Activity) { CheckMinValue = true, CheckMaxValue = true, MinValue = 1, MaxValue = 100 });

            Enter(field, typed);

            Assert.Equal(expected, field.Value);
            Assert.Equal(expected.ToString(), field.Text);
        }

        [Fact]
        public void Interval_ReadsItsMinutesText()
        {
            var field = Show(() => new BradaviaEditInterval(Activity) { Value = 15 });
            string shown = field.Text;

            Enter(field, "20 min");

            // A Value of 15 is shown as "15 min", and the typed "20 min" is read back as 20.
            Assert.Equal("15 min", shown);
            Assert.Equal(20, field.Value);
        }

        [Fact]
        public void Distance_ParsesFeetAndInchText()
        {
            var field = Show(() => new BradaviaEditDistance(Activity) { DistanceType = BradaviaDistanceUnits.duFeetFractional });

            Enter(field, "5' 6\"");

            // 5 feet 6 inches is 66 inches, and 66 × 0.0254 gives 1.6764 m, checked to 4 decimal
            // places.
            Assert.Equal(1.6764, field.Value, 4);
            Assert.Equal("5' 6\"", field.Text);
        }

        [Fact]
        public void Distance_KeepsTheFocusOnTextThatDoesNotParse()
        {
            var field = Show(() => new BradaviaEditDistance(Activity) { Value = 2 });

            Enter(field, "two metres");

            // Text that cannot be read must leave the field focused.
            Assert.True(field.IsFocused);
        }

        [Fact]
        public void Distance_NewUnitKeepsTheDelta()
        {
            // Delta is set before Value in the initializer, so Value 5 is applied with a delta of
            // 100 already in place.
            var field = Show(() => new BradaviaEditDistance(Activity) { Delta = new BradaviaDeltaCoords { Delta = 100 }, Value = 5 });

            Device.Run(() => field.DistanceType = BradaviaDistanceUnits.duCentimeters);
            // Re-entering the text shown after the unit change must give back the same Value, 5.
            Enter(field, field.Text);

            Assert.Equal(5, field.Value, 6);
        }

        [Fact]
        public void Distance_KeyboardAcceptAddsTheDeltaOnce()
        {
            var field = Show(() => new BradaviaEditDistance(Activity) { Delta = new BradaviaDeltaCoords { Delta = 100 }, Value = 5 });
            string shown = field.Text;

            Device.Run(() => field.ShowKeyboardDialog());
            // OK accepts the popup without any edit, so neither Value nor Text may change.
            Device.Tap("OK");

            Assert.Equal(5, field.Value, 6);
            Assert.Equal(shown, field.Text);
        }

        [Fact]
        public void Distance_NewDeltaKeepsTheValue()
        {
            var field = Show(() => new BradaviaEditDistance(Activity) { Value = 5 });

            // The delta is set after the value, and re-entering the shown text must still give 5.
            Device.Run(() => field.Delta = new BradaviaDeltaCoords { Delta = 100 });
            Enter(field, field.Text);

            Assert.Equal(5, field.Value, 6);
        }

        [Fact]
        public void KeyboardDoneKey_RefusesAValueOutOfRange()
        {
            var field = Show(() => new BradaviaEditDistance(Activity) { CheckMaxValue = true, MaxValue = 10, Value = 5 });

            Device.Run(() => field.ShowKeyboardDialog());
            // Types "50" over the field's current text in the popup, which is more than MaxValue
            // 10.
            Device.Type(field.Text, "50");
            // The popup's edit view is found by the text just typed into it.
            var popup = (TextView)Device.Find("50");
            Device.Run(() => popup.OnEditorAction(Android.Views.InputMethods.ImeAction.Done));

            // The value stays 5, and exactly one dialog remains open.
            Assert.Equal(5, field.Value, 6);
            Assert.Single(Device.Dialogs);
        }

        [Fact]
        public void Angle_ReadsDecimalDegrees()
        {
            var field = Show(() => new BradaviaEditAngle(Activity) { AngleType = BradaviaAngleType.atDegree });

            Enter(field, "45.5");

            // 45.5 degrees is read back in radians, 45.5 × π / 180 ≈ 0.794125, compared to 6
            // decimal places.
            Assert.Equal(45.5 * Math.PI / 180, field.Value, 6);
        }

        [Fact]
        public void TextTap_EditsTheValueInTheKeyboardPopup()
        {
            var field = Show(() => new BradaviaEditText(Activity) { Text = "old" });

            // The tap opens the keyboard popup, "old" is replaced by "new" in it, and OK closes it
            // and commits the new text.
            Tap(field);
            Device.Type("old", "new");
            Device.Tap("OK");

            Assert.Equal("new", field.Text);
            Assert.Empty(Device.Dialogs);
        }

        [Theory]
        [InlineData("[0-9]", true)]
        [InlineData("", false)]
        public void KeyboardPopup_RefusesARejectedValue(string forbidden, bool accepted)
        {
            var field = Show(() => new BradaviaEditText(Activity) { Text = "old", RegexString = forbidden });
            // The handler returns the case's fixed answer for any value.
            field.OnCheckNewValue += value => accepted;

            Tap(field);
            Device.Type("old", "new 1");
            Device.Tap("OK");

            // Both cases keep "old", and the popup stays open.
            Assert.Equal("old", field.Text);
            Assert.Single(Device.Dialogs);
        }

        [Fact]
        public void Lenght_CutsLongerText()
        {
            // The property name is used as it stands. A limit of 5 cuts "abcdefgh" to "abcde".
            var field = Show(() => new BradaviaEditText(Activity) { Lenght = 5 });

            Device.Run(() => field.Text = "abcdefgh");

            Assert.Equal("abcde", field.Text);
        }

        [Fact]
        public void ClearIconTap_EmptiesTheField()
        {
            var field = Show(() => new BradaviaEditText(Activity) { Text = "abc", AllowClearText = true });

            // With AllowClearText on, the tap is expected to empty the text without opening the
            // popup.
            Tap(field);

            Assert.Equal("", field.Text);
            Assert.Empty(Device.Dialogs);
        }

        [Fact]
        public void TapWithoutKeyboardDialog_FocusesTheField()
        {
            var field = Show(() => new BradaviaEditText(Activity) { AllowShowKeyboardDialog = false });

            // With the popup turned off, a tap must focus the field itself.
            Tap(field);

            Assert.True(field.IsFocused);
            Assert.Empty(Device.Dialogs);
        }
    }
}
