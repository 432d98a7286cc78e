using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Alrinor.Ct.CableLocators.Common.Localization;
using Alrinor.Ct.Common.GalsaTra.Localization;
using Alrinor.Ct.Common.GalsaTra.Models;
using Alrinor.GalsaTra;
using Alrinor.GalsaTra.Contracts.Services;
using Alrinor.GalsaTra.Unity;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using Bradavia.Components.Buttons;
using Phone;
using SQLite;
using Xunit;

namespace GalsaTra.App.Tests
{
    /// <summary>
    /// The jobs of the Locator upload screen as a user runs them: the app started through MainActivity on a
    /// new phone (new storage, so a new database) near the locator stand-ins, with the DX Manager stand-in.
    /// </summary>
    public sealed class AppTests : IClassFixture<StandIns>, IDisposable
    {
        private readonly StandIns world;
        /// <summary>
        /// A new folder per test instance. Both Starts in one test use it, so they share one
        /// database.
        /// </summary>
        private readonly string storage;

        public AppTests(StandIns world)
        {
            this.world = world;
            // The folder outlives the test: work the last screen left running may still reach its database.
            storage = Path.Combine(world.Folder, Guid.NewGuid().ToString());
            // The app reads the server address from this variable. Tests that point it at an
            // unreachable port either set it back or leave it for the next test's constructor to
            // reset.
            Environment.SetEnvironmentVariable("DX_MANAGER_URL", world.Url);
            // loads the parts' resources before the phone unifies them
            _ = typeof(global::GalsaTra.Resources.Resource);
            _ = typeof(Bradavia.Components.Resource);
        }

        public void Dispose()
        {
            // Resets the phone and logs out of DX Manager, so the next test starts logged out.
            Device.Reset();
            IoC.Get<IDxManagerService>().Logout();
        }

        /// <summary>
        /// bluetooth sets the simulated adapter state. enable, when given, sets the
        /// "bluetooth-enable" option.
        /// </summary>
        private void Start(string bluetooth = "on", string enable = null)
        {
            // The reset lets a test call Start a second time with other Bluetooth options.
            Device.Reset();
            Device.Options = new PhoneOptions { DevicesFile = world.DevicesFile, Storage = storage, Bluetooth = bluetooth };
            if (enable != null)
                Device.Options.Set("bluetooth-enable", enable);
            Device.Output = null;
            Device.Start(typeof(MainActivity));
            // Matches the action bar's 500 ms guard after the screen starts.
            barReady = Android.OS.SystemClock.UptimeMillis() + 500;
            // The screen creates its tables in the background as it opens.
            var db = IoC.Get<SQLiteAsyncConnection>();
            // The AppSetting table is taken as the sign that table creation has finished.
            Until(() => db.ExecuteScalarAsync<int>("select count(*) from sqlite_master where name = 'AppSetting'").Result == 1);
        }

        /// <summary>
        /// Gives null when the view is missing or is not a TextView.
        /// </summary>
        private static string Text(string path) => (Device.Find(path) as TextView)?.Text;

        /// <summary>
        /// Reads, for example, "2 of 2 selected".
        /// </summary>
        private static string Footer => Text("tv_foot_locator_log");

        private static bool AutoSyncOn => ((BradaviaSwitchButton)Device.Find("swch_sync_row")).Checked;

        /// <summary>
        /// Reads under the same lock the tests use whenever they read or clear the toast list.
        /// </summary>
        private static bool Toasted(string text)
        {
            lock (Device.Toasts)
                return Device.Toasts.Contains(text);
        }

        /// <summary>
        /// Polls every 0.1 s while letting the device run, and fails with "timed out" after 20
        /// seconds by default.
        /// </summary>
        private static void Until(Func<bool> done, double seconds = 20)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (!done())
            {
                Assert.True(DateTime.UtcNow < end, "timed out");
                Device.Wait(0.1);
            }
        }

        /// <summary>
        /// Earliest uptime at which Bar may tap again. It is static like the helpers that use it.
        /// </summary>
        private static long barReady;

        /// <summary>
        /// A tap on the action bar, which ignores taps within 500 ms of the screen's start or of its last
        /// tap (no other guarded control is tapped here).
        /// </summary>
        private static void Bar(string icon)
        {
            // Waits out the guard, because a tap made inside it would be ignored.
            Until(() => Android.OS.SystemClock.UptimeMillis() > barReady);
            Device.Tap("@ic_dualbar_" + icon);
            barReady = Android.OS.SystemClock.UptimeMillis() + 500;
        }

        /// <summary>
        /// Opens the chooser, filters it by name, waits until the first item shows that name, picks
        /// it, and waits until the screen shows "Device " plus the name.
        /// </summary>
        private static void Pick(string name)
        {
            Device.Tap("btn_locator_description");
            Device.Type("search_view", name);
            Until(() => Text("listView/0/choose_locator_item_name") == name);
            Device.Item("listView", 0);
            Until(() => Text("tv_locator_name") == "Device " + name);
        }

        private static void Download(string name)
        {
            Pick(name);
            Bar("download");
            Until(() => Toasted(GalsaTraTextStrings.DownloadFinished));
            Until(() => Footer == "2 of 2 selected");
        }

        private static void LogIn(string password = "pw")
        {
            Device.Type("input_email", "anna@example.com");
            Device.Type("input_password", password);
            Device.Tap("button_login");
        }

        /// <summary>Logs in from the open login dialog and picks the employee on the given row.</summary>
        private static void LogInAs(int employee)
        {
            LogIn();
            // The employee list is recognised by one of its names.
            Until(() => Device.Find("Trench, David") != null);
            Device.Item("listView", employee);
        }

        [Fact]
        public void Start_ShowsTheScreenWithTitleActionBarPeriodAndEmptyList()
        {
            Start();

            Assert.NotNull(Device.Find(GalsaTraTextStrings.LocatorUpload));
            Assert.All(new[] { "download", "upload", "share", "delete" }, icon => Assert.NotNull(Device.Find("@ic_dualbar_" + icon)));
            Assert.Equal(GalsaTraTextStrings.SelectDevice, Text("btn_locator_description"));
            // The period starts one month before today, in the short date format of the current
            // culture.
            Assert.Equal(DateTime.Today.AddMonths(-1).ToString("d"), Text("btn_locator_date_from"));
            // The sync bar stays hidden until a locator is picked.
            Assert.Equal(Android.Views.ViewStates.Gone, Device.Find("sync_bar").Visibility);
            Assert.Equal("0 of 0 selected", Footer);
        }

        [Fact]
        public void ChooseLocator_ListsFoundLocators_BackCloses_PickFromTheFilterShowsIt()
        {
            Start();
            Device.Tap("btn_locator_description");
            Until(() => Regex.IsMatch(Device.Screen(), "(?s)SeriesI-2001.*DD-1001"));
            Device.Back();
            Assert.Empty(Device.Dialogs);

            Pick("DD-1001");

            Assert.Equal(Android.Views.ViewStates.Visible, Device.Find("sync_bar").Visibility);
        }

        [Fact]
        public void DownloadDd_ListsTheLogsByDay_ThenFindsThemAlreadyDownloaded_AndCancels()
        {
            Start();
            Download("DD-1001");
            // The two logs are grouped under two day headers.
            Assert.Equal(2, Regex.Matches(Device.Screen(), "log_header_label").Count);

            // A second download finds nothing new. After OK, a third download is cancelled through
            // its dialog's negative button.
            Bar("download");
            Until(() => Device.Find(GalsaTraTextStrings.NoLogsDownloadedCaption) != null);
            Device.Tap("OK");
            Bar("download");
            Device.Button("negative");

            Until(() => Toasted(GalsaTraTextStrings.DownloadCancelled));
        }

        [Fact]
        public void DownloadSeriesI_ListsTheLogsByDay()
        {
            Start();
            Download("SeriesI-2001");
            Assert.Equal(2, Regex.Matches(Device.Screen(), "log_header_label").Count);
        }

        [Fact]
        public void Select_AllDayAndRow_CountInTheFooterAndAreSaved()
        {
            Start();
            Download("DD-1001");

            Device.Tap("swch_locator_logs_header");
            Device.Tap("swch_locator_logs_header");
            Until(() => Footer == "0 of 2 selected");
            // Selecting one day's switch selects its one log. Then row 3, the other day's log, is
            // selected.
            Device.Tap("grpLocatorLogs/0/log_header_switch");
            Until(() => Footer == "1 of 2 selected");
            Device.Tap("grpLocatorLogs/3/log_item_switch");
            Until(() => Footer == "2 of 2 selected");

            // With every log selected again, the all switch reads checked.
            Assert.True(((BradaviaSwitchButton)Device.Find("swch_locator_logs_header")).Checked);
            var db = IoC.Get<SQLiteAsyncConnection>();
            // The selection is also written to the Selected column of the stored sessions.
            Until(() => db.Table<DdLogSessionInfo>().CountAsync(s => s.Selected).Result == 2);
        }

        [Fact]
        public void Period_ReloadsTheList_AnInvertedOneWarnsAndIsRefused()
        {
            Start();
            Download("DD-1001");

            Device.Tap("btn_locator_date_from");
            // A start two days ago leaves one of the two logs in the period.
            Device.Date(DateTime.Today.AddDays(-2));
            Until(() => Footer == "1 of 1 selected");
            Device.Tap("btn_locator_date_from");
            // A start after the end only raises a warning. Share then refuses the inverted period
            // with a dialog.
            Device.Date(DateTime.Today.AddDays(1));
            Assert.True(Toasted(GalsaTraTextStrings.PeriodWarning));
            Bar("share");

            Assert.Equal(GalsaTraTextStrings.IncorrectPeriod, Text("hxctdialog_message"));
        }

        [Fact]
        public void Delete_AsksFirst_ThenDeletesTheSelectedLogs()
        {
            Start();
            Download("DD-1001");
            Device.Tap("grpLocatorLogs/0/log_header_switch");
            Until(() => Footer == "1 of 2 selected");

            Bar("delete");
            // One log is selected, so the singular question is asked. No leaves the log in place.
            Assert.Equal(GalsaTraTextStrings.WantDeleteLogsSingular, Text("hxctdialog_message"));
            Device.Tap("No");
            Bar("delete");
            Device.Tap("Yes");

            // One log is left after the delete, and it is not selected.
            Until(() => Footer == "0 of 1 selected");
            Assert.True(Toasted(GalsaTraTextStrings.SelectedLogsDeleted));
        }

        [Fact]
        public void Share_HandsOneCsvFilePerLogToTheEmailApp()
        {
            Start();
            Download("SeriesI-2001");

            Bar("share");

            // One chooser intent per log. Each log is also written as a CSV file under
            // external/GalsaTra that starts with the Transferred By line.
            Until(() => Device.Intents.Count(i => i.Action == Intent.ActionChooser) == 2);
            var files = Directory.GetFiles(Path.Combine(storage, "external", "GalsaTra"), "*.csv");
            Assert.Equal(2, files.Length);
            Assert.All(files, file => Assert.StartsWith("Transferred By,DX Field Shield", File.ReadAllText(file)));
            Assert.All(Device.Intents.Where(i => i.Action == Intent.ActionChooser),
                intent => Assert.Contains(".csv)", Phone.Screen.Describe(intent)));
        }

        [Fact]
        public void LogIn_RefusesEmptyWrongAndUnreachable_ThenPicksAndChangesTheEmployeeFromTheFilteredList()
        {
            Start();
            Download("DD-1001");
            Bar("upload");

            // Empty email, empty password, wrong password and an unreachable server each give
            // their own toast. The unreachable server is the closed port 9.
            Device.Tap("button_login");
            Assert.True(Toasted(GalsaTraTextStrings.EnterUserName));
            LogIn("");
            Assert.True(Toasted(GalsaTraTextStrings.EnterPassword));
            LogIn("wrong");
            Until(() => Toasted(GalsaTraTextStrings.DxManagerLoginFailed));
            Environment.SetEnvironmentVariable("DX_MANAGER_URL", "http://127.0.0.1:9/VisitAppApi.svc");
            LogIn();
            Until(() => Toasted(GalsaTraTextStrings.CannotConnectToDxManager));
            Environment.SetEnvironmentVariable("DX_MANAGER_URL", world.Url);
            // Row 0 is "Digger, Carla". Picking her uploads the logs.
            LogInAs(0);

            Until(() => Toasted(GalsaTraTextStrings.UploadFinished));
            Assert.Equal("Digger, Carla", Text("tv_sync_row_employee_name"));
            Device.Tap("tv_sync_row_employee_name");
            // The filtered list has "Trench, David" first, and picking him closes the dialog.
            Device.Type("search_view", "trench");
            Device.Item("listView", 0);
            Until(() => Text("tv_sync_row_employee_name") == "Trench, David");
            Assert.Empty(Device.Dialogs);
        }

        [Fact]
        public void Upload_FilesTheSelectedLogUnderTheEmployee_MarksItAndKeepsTheSelection()
        {
            // Carla's uploads folder is emptied first, so the single-file check counts only this
            // upload.
            var carla = Path.Combine(world.Uploads, StandIns.Carla.ToString());
            if (Directory.Exists(carla))
                Directory.Delete(carla, true);
            Start();
            Download("DD-1001");
            Device.Tap("grpLocatorLogs/0/log_header_switch");
            Until(() => Footer == "1 of 2 selected");
            Bar("upload");
            LogInAs(0);

            Until(() => Toasted(GalsaTraTextStrings.UploadFinished));
            Assert.Single(Directory.GetFiles(carla));
            // The uploaded log shows an upload icon after its switch, and the selection stays as
            // it was.
            Assert.Matches("(?s)@ic_switch_on.*@ic_upload", Device.Screen());
            Assert.Equal("1 of 2 selected", Footer);
        }

        [Fact]
        public void AutoSync_DownloadsAfterTheRelease_Uploads_CancelsAndStartsAgain()
        {
            Start();
            Pick("DD-1001");
            // Turning auto sync on opens the login dialog.
            Device.Tap("swch_sync_row");
            LogInAs(0);

            Until(() => world.Dd.ReleaseHandle() == 1);
            // The log downloaded after the release is uploaded and selected.
            Until(() => Device.Screen().Contains("@ic_upload"));
            Assert.Equal("1 of 1 selected", Footer);
            // The workflow waits for the next release. The negative button cancels it, turns auto
            // sync off and closes every dialog.
            Until(() => Device.Find("Release the locator handle to start the download") != null);
            Device.Button("negative");
            Until(() => !AutoSyncOn && Device.Dialogs.Count == 0);
            lock (Device.Toasts)
                Device.Toasts.Clear();

            // The cancel closed the link, so the new start connects again.
            Device.Tap("swch_sync_row");
            // A "Connected" toast shows that the link was opened again.
            Until(() => Toasted("Connected to DD-1001"));
            Until(() => world.Dd.ReleaseHandle() == 1);
            Device.Button("negative");
            Until(() => !AutoSyncOn);
        }

        [Fact]
        public void AutoSync_WithTheServerUnreachable_SaysSoAndKeepsTheLogNotUploaded()
        {
            Start();
            Pick("DD-1001");
            Device.Tap("swch_sync_row");
            LogInAs(0);
            // Set after login, so the failure happens at upload.
            Environment.SetEnvironmentVariable("DX_MANAGER_URL", "http://127.0.0.1:9/VisitAppApi.svc");

            Until(() => world.Dd.ReleaseHandle() == 1);
            // The error toast names the unreachable address.
            Until(() => { lock (Device.Toasts) return Device.Toasts.Any(t => t.Contains("127.0.0.1:9")); });
            Device.Button("negative");
            Until(() => !AutoSyncOn);

            // The log is still downloaded and selected but has no upload icon.
            Assert.Equal("1 of 1 selected", Footer);
            Assert.DoesNotContain("@ic_upload", Device.Screen());
        }

        [Fact]
        public void AutoSync_OnASeriesILocator_IsRefused()
        {
            Start();
            Pick("SeriesI-2001");

            Device.Tap("swch_sync_row");

            Assert.Equal(GalsaTraTextStrings.MustBeDdLocator, Text("hxctdialog_message"));
            Assert.False(AutoSyncOn);
        }

        /// <summary>
        /// With Bluetooth off and the enable prompt allowed, the download goes ahead. Refused, or
        /// with no adapter, the named message is shown.
        /// </summary>
        [Theory]
        [InlineData("off", "allow", null)]
        [InlineData("off", "refuse", nameof(CableLocatorTextStrings.BluetoothDisabled))]
        [InlineData("absent", null, nameof(CableLocatorTextStrings.NoBluetooth))]
        public void Download_WithBluetoothOffOrAbsent_AsksToEnableOrSaysSo(string bluetooth, string enable, string message)
        {
            // First starts with Bluetooth on and picks the locator, then restarts in the same
            // storage with the given state.
            Start();
            Pick("DD-1001");
            Start(bluetooth, enable);
            Pick("DD-1001");

            Bar("download");

            if (message == null)
                Until(() => Toasted(GalsaTraTextStrings.DownloadFinished));
            else
                Assert.Equal(typeof(CableLocatorTextStrings).GetProperty(message).GetValue(null), Text("hxctdialog_message"));
        }

        [Fact]
        public void Register_OpensTheRegistrationPageInTheBrowser()
        {
            Start();
            Pick("DD-1001");
            Device.Tap("swch_sync_row");

            Device.Tap("button_register");

            // Registration opens a view intent whose address ends in /Account/Register.
            Until(() => Device.Intents.Any(i => i.Action == Intent.ActionView && i.Data.ToString().EndsWith("/Account/Register")));
        }

        [Fact]
        public void Connection_ColoursTheStatusBar_AndToastsConnectAndDisconnect()
        {
            Start();
            Pick("DD-1001");
            // Dark grey while there is no connection.
            Assert.Equal(Colour(global::GalsaTra.Resources.Resource.Color.background_dark_grey), BarColour());

            Device.Tap("swch_sync_row");
            LogInAs(0);
            Until(() => Toasted("Connected to DD-1001"));
            Until(() => BarColour() == Colour(global::GalsaTra.Resources.Resource.Color.connect_green));
            world.RestartDd();
            Until(() => Toasted("Disconnected from DD-1001"));
            Until(() => BarColour() == Colour(global::GalsaTra.Resources.Resource.Color.accent_red));

            Device.Button("negative");
            Until(() => !AutoSyncOn);
        }

        /// <summary>
        /// Reads the sync bar's background as a colour drawable.
        /// </summary>
        private static Color BarColour() => ((ColorDrawable)Device.Find("sync_bar").Background).Color;

        /// <summary>
        /// Resolves a colour resource id through the running activity.
        /// </summary>
        private static Color Colour(int id) => new Color(Device.Activity.GetColor(id));
    }
}
