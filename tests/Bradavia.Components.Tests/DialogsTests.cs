/*
 * Tests for the Bradavia dialog helpers. Each test opens a dialog inside Device.Run, then taps its
 * buttons by text or view id with Device.Tap. It checks what the callback received, and checks
 * that Device.Dialogs ends empty, or holds exactly one dialog where a dialog must stay open. For
 * dialogs that run work in the background, a ManualResetEventSlim gate holds the execute callback
 * in place. While it is held, the test can read the progress or message text through TextOf. The
 * test then releases the gate and uses WaitFor to poll until the later callbacks have run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Widget;
using Bradavia.Components.Dialogs;
using Bradavia.Components.Indicator;
using Phone;
using Xunit;
using ItemState = Bradavia.Components.Dialogs.BradaviaMultiProgressDialog.BradaviaMultiProgressDialogItemState;

namespace Bradavia.Components.Tests
{
    public class DialogsTests : ComponentsTest
    {
        /// <summary>
        /// Looks the view up by its id path on the UI thread and reads its text. The cast throws if
        /// the path names a view that is not a TextView.
        /// </summary>
        static string TextOf(string path) => Device.Run(() => ((TextView)Touch.Find(path)).Text);

        [Theory]
        [InlineData("Yes", BradaviaDialogsButton.Yes)]
        [InlineData("No", BradaviaDialogsButton.No)]
        [InlineData("hxctdialog_buttonClose", BradaviaDialogsButton.Cancel)]
        public void InformationYesNo_ReportsThePressedButton(string tap, BradaviaDialogsButton expected)
        {
            var pressed = BradaviaDialogsButton.None;
            object parameter = null;
            // The last argument, "request", is expected back as the callback's third parameter for
            // every button.
            Device.Run(() => BradaviaDialogs.InformationYesNo(Activity, 0, BradaviaDialogsType.Warning, "Delete", "Delete the logs?", "Yes", "No",
                (c, button, p) => { pressed = button; parameter = p; }, true, "request"));

            Device.Tap(tap);

            Assert.Equal(expected, pressed);
            Assert.Equal("request", parameter);
            // Any of the three buttons must also close the dialog.
            Assert.Empty(Device.Dialogs);
        }

        [Fact]
        public void InformationOK_ReportsYesAndCloses()
        {
            var pressed = BradaviaDialogsButton.None;
            Device.Run(() => BradaviaDialogs.InformationOK(Activity, BradaviaDialogsType.Error, "Error", "Upload failed", "OK", (c, button, p) => pressed = button));

            Device.Tap("OK");

            // The single OK button is reported as Yes.
            Assert.Equal(BradaviaDialogsButton.Yes, pressed);
            Assert.Empty(Device.Dialogs);
        }

        [Fact]
        public void ReportMessages_PagesThroughTheMessagesThenReportsYes()
        {
            var pressed = BradaviaDialogsButton.None;
            // With two messages, the title gains a "(page/total)" suffix, so "Errors" reads
            // "Errors (1/2)" first and "Errors (2/2)" after Next.
            Device.Run(() => BradaviaDialogs.ReportMessages(Activity, BradaviaDialogsType.Error, "Errors", "", "Back", "Next", "Close",
                new ArrayList { "First", "Second" }, (c, button, p) => pressed = button));
            // Read before Next, so the two titles show the first and second page.
            string firstTitle = TextOf("hxctdialog_title");

            Device.Tap("Next");
            string secondTitle = TextOf("hxctdialog_title");
            Device.Tap("Close");

            Assert.Equal(new[] { "Errors (1/2)", "Errors (2/2)" }, new[] { firstTitle, secondTitle });
            Assert.Equal(BradaviaDialogsButton.Yes, pressed);
        }

        [Fact]
        public void SelectDate_GivesThePickedDate()
        {
            DateTime picked = default;
            Device.Run(() => BradaviaDialogs.SelectDate(Activity, new DateTime(2024, 1, 31), (s, e) => picked = e.Date));

            Device.Date("2024-03-05");

            // e.Date is compared against midnight of the picked day, starting from 2024-01-31.
            Assert.Equal(new DateTime(2024, 3, 5), picked);
        }

        [Fact]
        public void ProgressDialog_RunsExecuteInTheBackgroundThenComplete()
        {
            var steps = new List<string>();
            // The gate keeps execute blocked until the test has seen the progress text, and then
            // lets it finish.
            using (var gate = new ManualResetEventSlim())
            {
                Device.Run(() => BradaviaProgressDialog.Show(Activity, "Sync", "Working", false, "Cancel",
                    (c, p, update, args) => { update(50); gate.Wait(10000); steps.Add("execute " + p + " ui=" + Device.IsUiThread); return true; },
                    (c, result, p) => steps.Add("complete " + result + " " + p), null, "job"));

                // The value 50 passed to update is expected on screen as "50%".
                Assert.True(WaitFor(() => TextOf("hxctdialog_progress") == "50%"));
                gate.Set();
                // Waits for both entries, because complete is recorded only after execute returns.
                Assert.True(WaitFor(() => steps.Count == 2));
            }
            // "ui=False" means execute ran off the UI thread, and the order shows that complete
            // came after it with True and "job".
            Assert.Equal(new[] { "execute job ui=False", "complete True job" }, steps);
            Assert.Empty(Device.Dialogs);
        }

        [Fact]
        public void WaitingDialog_ShowsMessagesAndCancelSkipsComplete()
        {
            bool cancelled = false, completed = false, finished = false;
            using (var gate = new ManualResetEventSlim())
            {
                Device.Run(() => BradaviaWaitingDialog.Show(Activity, "Sync", "Working", "Cancel", true,
                    (c, p, update, args) => { update(0, "Reading logs"); gate.Wait(10000); finished = true; return true; },
                    (c, result, p) => completed = true, () => cancelled = true));

                Assert.True(WaitFor(() => TextOf("hxctdialog_message") == "Reading logs"));
                // Cancel is tapped while execute is still blocked. The gate is then released so
                // that execute can return.
                Device.Tap("Cancel");
                gate.Set();
                Assert.True(WaitFor(() => finished));
                // Gives a completion callback time to run after execute returns, so that completed
                // staying false means something.
                Device.Wait(0.1);
            }
            Assert.True(cancelled);
            Assert.False(completed);
            Assert.Empty(Device.Dialogs);
        }

        [Fact]
        public void WaitingDialog_CompletesWhenDismissFails()
        {
            bool? result = null;
            using (var gate = new ManualResetEventSlim())
            {
                Device.Run(() => BradaviaWaitingDialog.Show(Activity, "Sync", "Working", "Cancel", false,
                    (c, p, update, args) => gate.Wait(10000), (c, r, p) => result = r, null));
                // as Dismiss does once the activity that showed the dialog is gone
                Device.Dialogs[0].DismissEvent += (s, e) => throw new Java.Lang.IllegalArgumentException("View not attached to window manager");
                // Released only after the throwing handler is attached, so execute finishes while
                // dismissing throws.
                gate.Set();

                Assert.True(WaitFor(() => result != null));
            }
            // Complete must still run, with execute's result, even though the dismiss handler
            // threw.
            Assert.True(result);
        }

        [Fact]
        public void MultiProgressDialog_ShowsEachStepAndStaysOpenAfterAFailure()
        {
            bool? result = null;
            bool closed = false;
            var items = new List<BradaviaMultiProgressDialog.BradaviaMultiProgressDialogItem>
            {
                new BradaviaMultiProgressDialog.BradaviaMultiProgressDialogItem { Caption = "Download" },
                new BradaviaMultiProgressDialog.BradaviaMultiProgressDialogItem { Caption = "Upload" },
            };
            Device.Run(() => BradaviaMultiProgressDialog.Show(Activity, "Steps", "", items, true, "Cancel",
                (c, p, update, args) => { update(100, "", 0, ItemState.Completed); update(30, "Upload failed", 1, ItemState.Error); return false; },
                (c, r, p) => result = r, null, "Details", "Close", null, () => closed = true));

            // Polls because the result comes from the background run.
            Assert.True(WaitFor(() => result != null));
            Assert.False(result);
            Assert.Equal("Upload failed", TextOf("hxctdialog_message"));
            // The states set through update must land on the caller's own item objects, in order.
            Assert.Equal(new[] { ItemState.Completed, ItemState.Error }, items.Select(i => i.State));
            // After the failure the dialog is still open until Close is tapped, and Close then
            // calls the close callback.
            Device.Tap("Close");
            Assert.True(closed);
            Assert.Empty(Device.Dialogs);
        }

        [Fact]
        public void MultiProgressDialog_ClosesAfterAFailureWithoutACloseCallback()
        {
            bool? result = null;
            // Same failing run, but the close callback is null, and Close must still dismiss the
            // dialog.
            Device.Run(() => BradaviaMultiProgressDialog.Show(Activity, "Steps", "",
                new List<BradaviaMultiProgressDialog.BradaviaMultiProgressDialogItem> { new BradaviaMultiProgressDialog.BradaviaMultiProgressDialogItem { Caption = "Upload" } },
                true, "Cancel", (c, p, update, args) => false, (c, r, p) => result = r, null, "Details", "Close", null, null));
            Assert.True(WaitFor(() => result != null));

            Device.Tap("Close");

            Assert.Empty(Device.Dialogs);
        }

        [Fact]
        public void SelectionDialog_ReportsTheChosenItem()
        {
            BradaviaSelectionDialogItem chosen = null;
            Device.Run(() => BradaviaSelectionDialogs.SelectionDialog(Activity, "Locator", "", "Skip",
                new List<BradaviaSelectionDialogItem> { new BradaviaSelectionDialogItem(1, "DD", 0), new BradaviaSelectionDialogItem(2, "SeriesI", 0) },
                true, (c, item) => chosen = item, null));

            Device.Tap("SeriesI");

            // Ids 1 and 2 belong to "DD" and "SeriesI", so tapping "SeriesI" must hand back the
            // item with Id 2.
            Assert.Equal(2, chosen.Id);
            Assert.Empty(Device.Dialogs);
        }

        [Fact]
        public void Wizard_PagesForwardAndClosesAfterTheLastPage()
        {
            Device.Run(() => BradaviaWizardDialog.Show(Activity, 0, new List<BradaviaWizardDialogPage>
            {
                new BradaviaWizardDialogPage("Step 1", "Switch the locator on.", 0),
                new BradaviaWizardDialogPage("Step 2", "Pair it.", 0),
            }));
            // The dots indicator is found by its view id. The cast requires that view to be a
            // BradaviaDotsIndicator.
            var dots = (BradaviaDotsIndicator)Device.Find("hxctwzrdialog_indicator");

            Device.Tap("Next");
            // Read after the first Next, while the second page is showing.
            string title = TextOf("hxctdialog_title");
            // Only the second dot may be selected on page two.
            bool secondDot = dots.GetChildAt(1).Selected && !dots.GetChildAt(0).Selected;
            // Next on the last of the two pages closes the wizard.
            Device.Tap("Next");

            Assert.Equal("Step 2", title);
            Assert.True(secondDot);
            Assert.Empty(Device.Dialogs);
        }
    }
}
