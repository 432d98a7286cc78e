/*
 * Tests for the Bradavia button controls and the tab toolbar. Each test builds a control through
 * ComponentsTest.Show, which sets it as the content of a freshly started activity. It then drives
 * the control in one of two ways: Touch.Tap on a view, or Device.Tap on visible text. It checks
 * the outcome through the control's state properties and through counters or captured values set
 * by its events. Changes to views run inside Device.Run, while reads for the asserts are made
 * directly afterwards.
 */
using Android.Views;
using Bradavia.Components.Buttons;
using Bradavia.Components.Toolbar;
using Phone;
using Xunit;

namespace Bradavia.Components.Tests
{
    public class ButtonsTests : ComponentsTest
    {
        [Fact]
        public void SwitchTap_TogglesAndRaisesOnChangedValue()
        {
            var button = Show(() => new BradaviaSwitchButton(Activity));
            int raised = 0;
            // A counter is used rather than a flag, so an event raised twice for one tap shows up
            // as 2 and fails the test.
            button.OnChangedValue += (s, e) => raised++;

            Tap(button);

            Assert.True(button.Checked);
            Assert.Equal(1, raised);
        }

        [Fact]
        public void SwitchCancelledTouch_LeavesTheStateAsItWas()
        {
            var button = Show(() => new BradaviaSwitchButton(Activity));

            Device.Run(() =>
            {
                // MotionEvent.Obtain takes down time, event time, action, x, y and meta state, so
                // this sends a Down at 0 ms and then a Cancel 10 ms later, a gesture with no Up,
                // after which the switch must still be off.
                button.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 0, 0, 0));
                button.DispatchTouchEvent(MotionEvent.Obtain(0, 10, MotionEventActions.Cancel, 0, 0, 0));
            });

            Assert.False(button.Checked);
        }

        [Fact]
        public void GroupCheckedButtons_SelectsTheTappedButtonOnce()
        {
            var group = Show(() => new BradaviaGroupCheckedButtons(Activity));
            Device.Run(() =>
            {
                group.AddButton(1, "Metric", 0, 0, 0);
                group.AddButton(2, "Imperial", 0, 0, 0);
            });
            int reported = -1;
            group.OnSelectedItemIndex += index => reported = index;

            // Waits past the shared tap guard before tapping, so this tap is not dropped by it.
            Pause();
            Device.Tap("Imperial");

            // The buttons were added with ids 1 and 2, but the expected value is 1 for "Imperial",
            // the second button, so the event and the property report the position, not the id.
            Assert.Equal(1, reported);
            Assert.Equal(1, group.SelectedItemIndex);
            // one copy of the layout: title, separators and items
            Assert.Equal(1, group.ChildCount);
        }

        [Fact]
        public void CheckedImageButtonTap_ChecksAndReportsIt()
        {
            var button = Show(() => new BradaviaCheckedImageButton(Activity));
            // Nullable so that Assert.True fails on null when the event never fires, rather than
            // passing on a default false.
            bool? reported = null;
            button.OnCheckedChanged += value => reported = value;

            Tap(button);

            Assert.True(button.Checked);
            Assert.True(reported);
        }

        [Fact]
        public void ToggleButtonTap_SelectsOnlyThatButton_MinusOneClearsIt()
        {
            var toggle = Show(() => new BradaviaToggleButtonVertical(Activity));
            Device.Run(() =>
            {
                // The two calls create children 0 and 1, and the test taps child 1 only.
                toggle.AddButton(0);
                toggle.AddButton(0);
            });
            int reported = -1;
            toggle.OnSelectedItemIndex += index => reported = index;

            Tap(toggle.GetChildAt(1));

            Assert.Equal(1, reported);
            Assert.False(toggle.GetChildAt(0).Selected);
            Assert.True(toggle.GetChildAt(1).Selected);

            // -1 selects nothing
            Device.Run(() => toggle.SelectedItemIndex = -1);
            // Setting -1 must also clear the button that was selected before.
            Assert.False(toggle.GetChildAt(1).Selected);
        }

        [Fact]
        public void TabTap_ReportsANewSelectionOnly()
        {
            var tabs = Show(() => new BradaviaTabButtonToolbar(Activity));
            Device.Run(() =>
            {
                tabs.AddItem(0, "Maps", true);
                tabs.AddItem(0, "Logs", true);
            });
            int raised = 0;
            // The event name is used as it stands, and the handler only counts calls.
            tabs.OnChangeSelecedtItem += index => raised++;

            // The second tap lands on the tab that is already selected, so the expected count
            // stays at 1, raised only by the change from the first tab.
            Device.Tap("Logs");
            Device.Tap("Logs");

            Assert.Equal(1, tabs.SelectedItemIndex);
            Assert.Equal(1, raised);
        }

        [Fact]
        public void DisabledLinkButton_LosesItsUnderline()
        {
            var link = Show(() => new BradaviaActionLinkButton(Activity));

            Device.Run(() => link.Enabled = false);
            // The flag is read while the link is disabled and asserted only after re-enabling, so
            // one test checks both states.
            bool disabled = link.PaintFlags.HasFlag(Android.Graphics.PaintFlags.UnderlineText);
            Device.Run(() => link.Enabled = true);

            Assert.False(disabled);
            Assert.True(link.PaintFlags.HasFlag(Android.Graphics.PaintFlags.UnderlineText));
        }
    }
}
