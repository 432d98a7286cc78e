/*
 * Tests for the sidebar, the toolbar title, toasts, the notification banner and the fragment
 * helpers. The Sidebar helper builds a bar with two items, ids 7 "Upload" and 9 "Share". It
 * records clicked ids in the caller's list and waits past the tap guard, so the first tap in a
 * test counts. The fragment tests use Page, which inflates no layout. They also use Listener,
 * which records each callback as a string in call order so the sequence can be asserted.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using Bradavia.Components.Toast;
using Bradavia.Components.Toolbar;
using Phone;
using Xunit;

namespace Bradavia.Components.Tests
{
    public class ToolbarsTests : ComponentsTest
    {
        BradaviaSidebar Sidebar(List<int> ids)
        {
            var bar = Show(() => new BradaviaSidebar(Activity));
            Device.Run(() => bar.AddItems(new List<BradaviaBarItem> { new BradaviaBarItem(Activity, 7, "Upload", 0), new BradaviaBarItem(Activity, 9, "Share", 0) }, false));
            bar.OnItemClick += id => ids.Add(id);
            // Without this wait, the first Device.Tap could still fall inside the shared tap
            // guard.
            Pause();
            return bar;
        }

        [Fact]
        public void SidebarTap_ReportsTheItemsId()
        {
            var ids = new List<int>();
            Sidebar(ids);

            Device.Tap("Share");

            Assert.Equal(new[] { 9 }, ids);
        }

        [Fact]
        public void SidebarTap_IgnoresASecondTapWithinHalfASecond()
        {
            var ids = new List<int>();
            Sidebar(ids);

            // The second tap comes 0.1 s after the first, inside the guard, so only id 9 is
            // recorded.
            Device.Tap("Share");
            Device.Wait(0.1);
            Device.Tap("Upload");

            Assert.Equal(new[] { 9 }, ids);
        }

        [Fact]
        public void SidebarAddItemsAgain_RebuildsTheBar()
        {
            var bar = Show(() => new BradaviaSidebar(Activity));
            var items = new List<BradaviaBarItem> { new BradaviaBarItem(Activity, 7, "Upload", 0), new BradaviaBarItem(Activity, 9, "Share", 0) };

            Device.Run(() => bar.AddItems(items, false));
            // The same list is added twice. The bar is expected to hold 2 children afterwards, not
            // 4.
            Device.Run(() => bar.AddItems(items, false));

            Assert.Equal(2, bar.ChildCount);
        }

        [Fact]
        public void ToolbarForApplicationVersion_ShowsTheTitle()
        {
            var toolbar = Show(() => new BradaviaToolbar(Activity));

            Device.Run(() =>
            {
                toolbar.TitleType = BradaviaToolbarTitleType.ApplicationVersion;
                toolbar.Title = "Locator upload";
            });

            // Title is set after TitleType, and the title text must end up visible.
            Assert.True(Device.Find("Locator upload").IsShown);
        }

        [Fact]
        public void Toast_ShowsItsText()
        {
            Device.Run(() => BradaviaToast.MakeText(Activity, "Download finished", ToastLength.Long).Show());

            Assert.Equal(new[] { "Download finished" }, Device.Toasts);
        }

        [Fact]
        public void Notification_HidesItselfAfterItsTime()
        {
            var banner = Show(() => new BradaviaNotification(Activity));

            // Shown with a time of 100, after which WaitFor polls until IsOpen turns false.
            Device.Run(() => banner.Show(BradaviaNotificationType.Warning, "Low battery", 100));
            // Read right after Show, before the banner can have hidden itself.
            bool shown = Device.Find("Low battery").IsShown;
            Assert.True(WaitFor(() => !banner.IsOpen));
            // Lets pending UI work run once before Visibility is read.
            Device.Wait(0);

            Assert.True(shown);
            Assert.Equal(ViewStates.Gone, banner.Visibility);
        }

        [Fact]
        public void NotificationShownAgain_KeepsOneBanner()
        {
            var banner = Show(() => new BradaviaNotification(Activity));

            Device.Run(() =>
            {
                banner.Show(BradaviaNotificationType.Warning, "Low battery", 0);
                // The second Show replaces the first banner, so the layout holds one child showing
                // "Link lost".
                banner.Show(BradaviaNotificationType.Negative, "Link lost", 0);
            });

            Assert.Equal(1, banner.ChildCount);
            Assert.True(Device.Find("Link lost").IsShown);
        }

        class Page : BradaviaFragment
        {
            /// <summary>
            /// A page with no view is enough for the listener and container tests.
            /// </summary>
            public override View InflateLayout(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState) => null;
        }

        /// <summary>
        /// Deriving from Java.Lang.Object is required to implement a bound Java interface such as
        /// IBradaviaFragmentListener.
        /// </summary>
        class Listener : Java.Lang.Object, IBradaviaFragmentListener
        {
            public readonly List<string> Calls = new List<string>();
            public void OnPageClose() => Calls.Add("close");
            public void OnPageBack() => Calls.Add("back");
            public void OnPageChanged() => Calls.Add("changed");
            /// <summary>
            /// The type and title are recorded as "type title", for example "ApplicationVersion
            /// Locator upload".
            /// </summary>
            public void OnSetToolbarTitle(BradaviaToolbarTitleType type, string title, string subTitle) => Calls.Add(type + " " + title);
        }

        [Fact]
        public void FragmentBack_SendsTheTitleThenTheBackStep()
        {
            var page = new Page { TitleType = BradaviaToolbarTitleType.ApplicationVersion, Title = "Locator upload" };
            var listener = new Listener();
            page.RegisterListener(listener);

            // Back is expected to send the title to the listener first and then the back step.
            page.Back();

            Assert.Equal(new[] { "ApplicationVersion Locator upload", "back" }, listener.Calls);
        }

        [Fact]
        public void MasterDetailClose_ClosesOnlyTheTopDetail()
        {
            // The cast works because TestActivity derives from FragmentActivity.
            var container = new BradaviaMasterDetailFragment((AndroidX.Fragment.App.FragmentActivity)Activity);
            var first = new Page();
            Device.Run(() =>
            {
                container.OpenMasterFragment(0, new Page());
                container.OpenDetailFragment(0, first);
                // Two detail pages are stacked on the master, with first underneath.
                container.OpenDetailFragment(0, new Page());
            });

            Device.Run(() => container.Close());

            // Closing removes only the top detail page, leaving first as the current fragment and
            // still added.
            Assert.Same(first, container.CurrentFragment);
            Assert.True(first.IsAdded);
        }
    }
}
