/*
 * Tests DxManagerService against a DX Manager server on loopback, covering login, the employee
 * list and uploading a stored DD log session as CSV. Each test gets a new temp folder, a server
 * seeded with Anna (password "pw") and the employee Carla, and a SQLite file database. The service
 * comes from a Unity container that also holds the DD repository and the DD CSV export service.
 * The server URL reaches the service only through the DX_MANAGER_URL environment variable. Dispose
 * logs out, closes the database, stops the server and deletes the folder, in that order.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Ct.CableLocators.Common.Models.DdLocator;
using Alrinor.Ct.Common.GalsaTra.Contracts.Repositories;
using Alrinor.Ct.Common.GalsaTra.Contracts.Services;
using Alrinor.Ct.Common.GalsaTra.Models;
using Alrinor.Ct.Common.GalsaTra.Repositories;
using Alrinor.Ct.Common.GalsaTra.Services.Csv;
using Alrinor.GalsaTra.Alrinor.GalsaTra.SoapApi;
using Alrinor.GalsaTra.Contracts.Services;
using Alrinor.GalsaTra.Services;
using DxManager;
using SQLite;
using Unity;
using Xunit;

namespace GalsaTra.DxManager.Tests
{
    /// <summary>
    /// DxManagerService against the DX Manager stand-in on 127.0.0.1 (one class: the server URL
    /// and the login state are process-wide).
    /// </summary>
    public sealed class DxManagerServiceTests : IDisposable
    {
        private static readonly Guid UserId = Guid.NewGuid();
        private static readonly Guid EmployeeId = Guid.NewGuid();

        private readonly string folder = Directory.CreateTempSubdirectory().FullName;
        private readonly DxManagerServer server;
        private readonly SQLiteAsyncConnection connection;
        private readonly IDxManagerService service;

        public DxManagerServiceTests()
        {
            var data = new DxManagerData();
            data.Users.Add(new DxManagerPerson { ObjectId = UserId, FirstName = "Anna", LastName = "Field", Email = "anna@example.com", Password = "pw" });
            data.Employees.Add(new DxManagerPerson { ObjectId = EmployeeId, FirstName = "Carla", LastName = "Digger", Email = "carla@example.com", ExUserName = "cdigger" });
            server = new DxManagerServer(data, Path.Combine(folder, "uploads"));
            server.Start();
            // An environment variable is shared by the whole process, so each test's constructor
            // overwrites the URL the previous test set.
            Environment.SetEnvironmentVariable("DX_MANAGER_URL", server.Url);

            connection = new SQLiteAsyncConnection(Path.Combine(folder, "app.db"));
            var container = new UnityContainer();
            container.RegisterInstance(connection);
            container.RegisterType<ILocatorRepository, DdLocatorRepository>();
            container.RegisterType<IAlrinorCsvExportService, DdCsvExportService>();
            container.RegisterType<IDxManagerService, DxManagerService>();
            // Unity builds DxManagerService from the repository, the export service and the
            // connection instance registered above.
            service = container.Resolve<IDxManagerService>();
        }

        public void Dispose()
        {
            // Logging out first means the next test starts with nobody logged in.
            service.Logout();
            connection.CloseAsync().Wait();
            server.Dispose();
            Directory.Delete(folder, true);
        }

        [Fact]
        public async Task Login_Accepted_SetsUserAndListsEmployees()
        {
            ApiEmployee changedTo = null;
            EventHandler<ApiEmployee> handler = (sender, user) => changedTo = user;
            // The event is static, so the handler is removed in finally; otherwise it would keep
            // firing in later tests.
            DxManagerService.OnLoggedInUserChanged += handler;
            try
            {
                Assert.True(await service.Login("anna@example.com", "pw"));
            }
            finally
            {
                DxManagerService.OnLoggedInUserChanged -= handler;
            }

            Assert.True(await service.IsLoggedIn());
            Assert.Equal(UserId, changedTo.ObjectId);
            Assert.Equal("Field", service.LoggedInUser.LastName);
            ApiEmployee employee = Assert.Single(service.GetEmployees());
            // One tuple checks all four fields together; ObjectId is nullable, hence .Value.
            Assert.Equal((EmployeeId, "Carla", "Digger", "cdigger"), (employee.ObjectId.Value, employee.FirstName, employee.LastName, employee.ExUserName));
        }

        [Fact]
        public async Task UploadLogs_SavesCsvAndMarksSessionUploaded()
        {
            DdLogSessionInfo session = await SeedSession();
            Assert.True(await service.Login("anna@example.com", "pw"));
            int progress = 0;
            // Keeps only the last Current reported; with one session uploaded it must end at 1.
            service.OnFileUploadProgress += (sender, p) => progress = p.Current;

            var errors = await service.UploadLogs(new DxsDevice { Name = "DD-4711" }, new[] { session.Id }, EmployeeId, CancellationToken.None);

            Assert.Empty(errors);
            Assert.Equal(1, progress);
            // The server stores uploads under uploads/<employee id>/, and the file name is the
            // device name, an underscore and the session name.
            string csv = File.ReadAllText(Path.Combine(folder, "uploads", EmployeeId.ToString(), "DD-4711_LOG0001.csv"));
            Assert.Contains("Transferred By,DX Field Shield", csv);
            Assert.Contains("Serial No,DD-4711", csv);
            Assert.Contains("Notes,north trench", csv);
            string[] lines = csv.Split('\n', StringSplitOptions.RemoveEmptyEntries);
            // Counts the lines after the "Offset Time," header, which must equal the two seeded
            // rows. For example, with the header at index 10 of 13 lines, 13 - 1 - 10 = 2.
            Assert.Equal(2, lines.Length - 1 - Array.FindIndex(lines, line => line.StartsWith("Offset Time,")));
            Assert.True((await connection.GetAsync<DdLogSessionInfo>(session.Id)).UploadedToDxManager);
        }

        [Fact]
        public async Task UploadLogs_RefusedByServer_ReportsErrorAndLeavesSessionNotUploaded()
        {
            DdLogSessionInfo session = await SeedSession();
            Assert.True(await service.Login("anna@example.com", "pw"));

            // A random employee key the server does not know, so it refuses the upload.
            var errors = await service.UploadLogs(new DxsDevice { Name = "DD-4711" }, new[] { session.Id }, Guid.NewGuid(), CancellationToken.None);

            // Each error is the file name, a colon and the error code the server returned.
            Assert.Equal("DD-4711_LOG0001.csv: WrongEmployeeKey", Assert.Single(errors));
            // A refused upload must not set the uploaded flag.
            Assert.False((await connection.GetAsync<DdLogSessionInfo>(session.Id)).UploadedToDxManager);
        }

        private async Task<DdLogSessionInfo> SeedSession()
        {
            // Tables are created in each test because each test has a new database file.
            await connection.CreateTablesAsync(CreateFlags.None, typeof(DdLogSessionInfo), typeof(DdLogHeader), typeof(DdLogRow));
            var session = new DdLogSessionInfo { SessionName = "LOG0001", SessionTime = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc), NumberOfRecords = 2 };
            // The insert is awaited before session.Id is read, so the header links to the stored
            // row.
            await connection.InsertAsync(session);
            var header = new DdLogHeader { LogSessionId = session.Id, LogSessionTime = session.SessionTime, NumberOfRows = 2, Notes = "north trench", TimeOffset = DdLocatorTimeOffset.Offset0 };
            await connection.InsertAsync(header);
            // Two rows one second apart, matching NumberOfRows and NumberOfRecords of 2.
            await connection.InsertAllAsync(Enumerable.Range(0, 2).Select(i => new DdLogRow { LogHeaderId = header.Id, Time = session.SessionTime.AddSeconds(i) }));
            return session;
        }
    }
}
