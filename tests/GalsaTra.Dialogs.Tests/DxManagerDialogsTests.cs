using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Android.App;
using Alrinor.Ct.Common.GalsaTra.Localization;
using Alrinor.GalsaTra.Alrinor.GalsaTra.SoapApi;
using Alrinor.GalsaTra.Contracts.Services;
using Alrinor.GalsaTra.Locator.Dialogs;
using Alrinor.GalsaTra.Services;
using Alrinor.GalsaTra.Unity;
using DxManager;
using Phone;
using SQLite;
using Unity;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalsaTra.Dialogs.Tests
{
    [Activity(MainLauncher = true, Theme = "@style/BradaviaTheme")]
    public class HostActivity : Activity
    {
    }

    /// <summary>
    /// The DX Manager login and employee dialogs on the phone, against the DX Manager stand-in.
    /// </summary>
    public sealed class DxManagerDialogsTests : IDisposable
    {
        private readonly string folder = Directory.CreateTempSubdirectory().FullName;
        private readonly DxManagerServer server;
        private readonly SQLiteAsyncConnection connection;
        private readonly Activity activity;

        public DxManagerDialogsTests()
        {
            var data = new DxManagerData();
            data.Users.Add(new DxManagerPerson { ObjectId = Guid.NewGuid(), FirstName = "Anna", LastName = "Field", Email = "anna@example.com", Password = "pw" });
            data.Employees.Add(new DxManagerPerson { ObjectId = Guid.NewGuid(), FirstName = "Carla", LastName = "Digger", Email = "carla@example.com" });
            data.Employees.Add(new DxManagerPerson { ObjectId = Guid.NewGuid(), FirstName = "David", LastName = "Trench", Email = "david@example.com" });
            server = new DxManagerServer(data, Path.Combine(folder, "uploads"));
            server.Start();
            Environment.SetEnvironmentVariable("DX_MANAGER_URL", server.Url);

            connection = new SQLiteAsyncConnection(Path.Combine(folder, "app.db"));
            var container = new UnityContainer();
            container.RegisterInstance(connection);
            container.RegisterType<IDxManagerService, DxManagerService>();
            IoC.Container = container;

            // loads the app's and the libraries' resources before the phone unifies them
            _ = typeof(Alrinor.GalsaTra.Resource.Style);
            _ = typeof(Bradavia.Components.Resource);
            Device.Options = new PhoneOptions();
            Device.Output = null;
            activity = Device.Start(typeof(HostActivity));
        }

        public void Dispose()
        {
            Device.Reset();
            IoC.Get<IDxManagerService>().Logout();
            connection.CloseAsync().Wait();
            server.Dispose();
            Directory.Delete(folder, true);
        }

        [Theory]
        [InlineData("", "pw", nameof(GalsaTraTextStrings.EnterUserName))]
        [InlineData("anna@example.com", "", nameof(GalsaTraTextStrings.EnterPassword))]
        [InlineData("anna@example.com", "wrong", nameof(GalsaTraTextStrings.DxManagerLoginFailed))]
        public void Login_Refused_ToastsWhyAndStaysOpen(string email, string password, string text)
        {
            bool loggedIn = false;
            ShowLogin(() => loggedIn = true);

            LogIn(email, password);

            Assert.Equal(typeof(GalsaTraTextStrings).GetProperty(text).GetValue(null), Device.Toasts.Last());
            Assert.False(loggedIn);
            Assert.Single(Device.Dialogs);
        }

        [Fact]
        public void Login_ServerUnreachable_ToastsCannotConnect()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Environment.SetEnvironmentVariable("DX_MANAGER_URL", $"http://127.0.0.1:{port}/VisitAppApi.svc");
            ShowLogin(() => { });

            LogIn("anna@example.com", "pw");

            Assert.Equal(GalsaTraTextStrings.CannotConnectToDxManager, Device.Toasts.Last());
        }

        [Fact]
        public void Login_Accepted_NotifiesAndCloses()
        {
            bool loggedIn = false;
            ShowLogin(() => loggedIn = true);

            LogIn("anna@example.com", "pw");

            Assert.True(loggedIn);
            Assert.Equal(GalsaTraTextStrings.DxManagerLoginSuccessful, Device.Toasts.Last());
            Assert.Empty(Device.Dialogs);
        }

        [Fact]
        public void Register_OpensTheRegistrationPage()
        {
            ShowLogin(() => { });

            Device.Tap("button_register");

            Assert.Equal(Android.Content.Intent.ActionView, Device.Intents.Single().Action);
            Assert.EndsWith("/Account/Register", Device.Intents.Single().Data.ToString());
        }

        [Fact]
        public void EmployeeDialog_FilterThenPick_ReportsTheFilteredEmployeeAndCloses()
        {
            ShowLogin(() => { });
            LogIn("anna@example.com", "pw");
            ApiEmployee picked = null;
            int closed = 0;
            EventHandler<ApiEmployee> onSelected = (sender, employee) => picked = employee;
            DxManagerEmployeeDialog.EmployeeSelectedEvent += onSelected;
            DxManagerEmployeeDialog.Closed += (sender, e) => closed++;
            try
            {
                Device.Run(() => new DxManagerEmployeeDialog(activity).Show());
                Device.Type("search_view", "trench");

                string screen = Device.Screen();
                Assert.Contains("\"Trench, David\"", screen);
                Assert.DoesNotContain("Digger", screen);
                Device.Item("listView", 0);
            }
            finally
            {
                DxManagerEmployeeDialog.EmployeeSelectedEvent -= onSelected;
            }

            Assert.Equal("David", picked.FirstName);
            Assert.Equal(1, closed);
            Assert.Empty(Device.Dialogs);
        }

        private void ShowLogin(Action loggedIn)
        {
            Device.Run(() =>
            {
                var dialog = new DxManagerLoginDialog(activity);
                dialog.LoginSuccessfulEvent += loggedIn;
                dialog.Show();
            });
        }

        /// <summary>Types both fields, taps Log in and waits for the server's answer (a toast).</summary>
        private static void LogIn(string email, string password)
        {
            int toasts = Device.Toasts.Count;
            Device.Type("input_email", email);
            Device.Type("input_password", password);
            Device.Tap("button_login");
            for (int i = 0; i < 100 && Device.Toasts.Count == toasts; i++)
            {
                Device.Wait(0.1);
            }
        }
    }
}
