/*
 * Tests the dialog for choosing a locator, which lists locators stored in the database along with
 * those found nearby, filters them by search text and reports the choice through OnSelectItem.
 * Each test registers its own SQLite temp file as the only instance in the app's IoC container and
 * starts HostActivity to hold the dialog with the Bradavia theme. The class shares one Nearby
 * fixture, but the constructor gives it a new phone for every test, and Dispose resets the device.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Alrinor.Ct.Common.GalsaTra.Models;
using Alrinor.GalsaTra.Locator.Dialogs;
using Alrinor.GalsaTra.Unity;
using Android.App;
using Phone;
using SQLite;
using Unity;
using Xunit;

namespace Locators.Bluetooth.Tests
{
    [Activity(Theme = "@style/BradaviaTheme")]
    public class HostActivity : Activity
    {
    }

    public class ChooseLocatorDialogTests : IClassFixture<Nearby>, IDisposable
    {
        private readonly Nearby nearby;

        public ChooseLocatorDialogTests(Nearby nearby)
        {
            this.nearby = nearby;
            nearby.NewPhone();
            // loads the app's resources before the activity starts
            _ = typeof(Alrinor.GalsaTra.Resource);
        }

        [Fact]
        public async Task Dialog_ListsStoredAndFoundLocators_AndPicksFromTheFilteredList()
        {
            var db = new SQLiteAsyncConnection(Path.GetTempFileName());
            await db.CreateTablesAsync<DxsDevice, DdLogSessionInfo, SeriesILogSessionInfo>();
            // Same name and MAC as the nearby DD, so the dialog must merge the stored entry with
            // the found one.
            var dd = new DxsDevice { Name = Nearby.DdName, MacAddress = nearby.Macs.Dd, LastUpdated = DateTime.UtcNow.AddDays(-2) };
            await db.InsertAllAsync(new[] { dd, new DxsDevice { Name = "SeriesI-0042", MacAddress = "00:11:22:33:20:42", LastUpdated = DateTime.UtcNow.AddDays(-1) } });
            // One session linked to the stored DD, which the dialog shows as "Logs: 1".
            await db.InsertAsync(new DdLogSessionInfo { DeviceId = dd.Id, SessionName = "JLGI1530", DownloadTime = DateTime.UtcNow });
            IoC.Container = new UnityContainer().RegisterInstance(db);
            var activity = Device.Start(typeof(HostActivity));
            DxsDevice picked = null;

            Device.Run(() =>
            {
                var dialog = new ChooseLocatorDialog(activity, null);
                dialog.OnSelectItem += device => picked = device;
                dialog.Show();
            });
            // The dialog is built inside Device.Run, and the test waits 1.5 seconds before reading
            // the screen.
            Device.Wait(1.5);

            // The stored DD locator is found again (moved up, not added twice); the Series I one is new, on top.
            var screen = Device.Screen();
            // (?s) lets the dot match newlines, so the order is checked across lines: SeriesI-2001
            // first, then DD-1001 with its one log, then the stored SeriesI-0042.
            Assert.Matches("(?s)SeriesI-2001.*DD-1001.*Logs: 1.*SeriesI-0042", screen);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(screen, "DD-1001"));
            Device.Type("search_view", "seriesi");
            Device.Item("listView", 1);
            Assert.Equal("SeriesI-0042", picked?.Name);
            // Picking an item leaves no dialog open.
            Assert.Empty(Device.Dialogs);
        }

        [Fact]
        public async Task Dialog_ClosedWhileItReadsTheDatabase_ClosesWithoutError()
        {
            var db = new SQLiteAsyncConnection(Path.GetTempFileName());
            await db.CreateTablesAsync<DxsDevice, DdLogSessionInfo, SeriesILogSessionInfo>();
            IoC.Container = new UnityContainer().RegisterInstance(db);
            var activity = Device.Start(typeof(HostActivity));

            Device.Run(() =>
            {
                var dialog = new ChooseLocatorDialog(activity, null);
                dialog.Show();
                // Disposed right after Show, while the dialog may still be reading the database.
                dialog.Dispose();
            });
            Device.Wait(1);

            Assert.Empty(Device.Dialogs);
        }

        public void Dispose() => Device.Reset();
    }
}
