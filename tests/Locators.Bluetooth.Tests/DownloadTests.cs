using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Ct.CableLocators.Common.Contracts.Services.Bluetooth;
using Alrinor.Ct.Common.GalsaTra.Contracts.Models;
using Alrinor.Ct.Common.GalsaTra.Contracts.Repositories;
using Alrinor.Ct.Common.GalsaTra.Contracts.Services.Download;
using Alrinor.Ct.Common.GalsaTra.Exceptions;
using Alrinor.Ct.Common.GalsaTra.Localization;
using Alrinor.Ct.Common.GalsaTra.Models;
using Alrinor.GalsaTra.Extensions;
using Alrinor.GalsaTra.Services;
using SQLite;
using Unity;
using Xunit;

namespace Locators.Bluetooth.Tests
{
    /// <summary>
    /// The download workflows as the fragment runs them: registered for the picked locator, the link
    /// opened through the phone's Bluetooth before and disposed after each download.
    /// </summary>
    public class DownloadTests : IClassFixture<Nearby>
    {
        private readonly Nearby nearby;
        /// <summary>
        /// xUnit makes a new class instance for each test, so each test gets its own database file
        /// and container.
        /// </summary>
        private readonly SQLiteAsyncConnection db = new SQLiteAsyncConnection(Path.GetTempFileName());
        private readonly IUnityContainer container = new UnityContainer();
        /// <summary>
        /// Set by Pick; Run and Download use it, so they need Pick first.
        /// </summary>
        private DxsDevice device;

        public DownloadTests(Nearby nearby)
        {
            this.nearby = nearby;
            nearby.NewPhone();
            container.RegisterInstance(db);
        }

        private async Task Pick(string name)
        {
            await db.CreateTablesAsync(CreateFlags.None, typeof(DdLogSessionInfo), typeof(DdLogHeader), typeof(DdLogRow),
                typeof(SeriesILogHeader), typeof(SeriesILogRow), typeof(SeriesILogSessionInfo), typeof(DxsDevice), typeof(AppSetting));
            device = new DxsDevice { Name = name, MacAddress = nearby.Mac(name) };
            await db.InsertAsync(device);
            container.RegisterLocatorServices(device);
        }

        private async Task<List<ILogSessionInfo>> Run(Func<ILocatorWorkflowService, CancellationTokenSource, List<ILogSessionInfo>, Task> workflow)
        {
            var link = container.Resolve<IBluetoothService>();
            var tokenSource = new CancellationTokenSource();
            var stored = new List<ILogSessionInfo>();
            // The port is opened before the workflow is resolved and run, so the workflow works
            // over a link that is already open.
            await link.OpenPort(new AndroidBluetoothConnectionParameters { MacAddress = device.MacAddress }, tokenSource.Token);
            try
            {
                await workflow(container.Resolve<ILocatorWorkflowService>(), tokenSource, stored);
            }
            finally
            {
                // Disposed even when the workflow throws, so a later download can open the link
                // again.
                link.Dispose();
            }
            return stored;
        }

        private Task<List<ILogSessionInfo>> Download(double fromDaysAgo, double toDaysAgo, IEnumerable<ILogSessionInfo> existing = null,
            Action<string, CancellationTokenSource> onMessage = null) =>
            Run((workflow, tokenSource, stored) => workflow.DownloadAndWriteToDatabase(tokenSource, device, existing ?? stored,
                DateTime.UtcNow.AddDays(-fromDaysAgo), DateTime.UtcNow.AddDays(-toDaysAgo), m => onMessage?.Invoke(m, tokenSource), stored.Add));

        [Theory]
        [InlineData(Nearby.DdName, "DD-7")]
        [InlineData(Nearby.SeriesIName, "175")]
        public async Task Download_StoresTheSessionsOfThePeriod_ThenFindsThemDownloaded(string name, string modelName)
        {
            await Pick(name);

            var stored = await Download(1, 0);

            var log = (await container.Resolve<ILocatorRepository>().GetByLogSessionIds(stored.Select(s => s.Id))).Single();
            Assert.Equal(modelName, ((dynamic)log.Header).ModelName);
            Assert.Equal(3, log.Rows.Count());
            // Passing the sessions just stored as existing leaves nothing new in the same period,
            // which must end in NoLogsDownloaded.
            var again = await Assert.ThrowsAsync<WorkflowException>(() => Download(1, 0, stored));
            Assert.Equal(WorkflowError.NoLogsDownloaded, again.Error);
        }

        [Theory]
        [InlineData(Nearby.DdName)]
        [InlineData(Nearby.SeriesIName)]
        public async Task Download_OfAPeriodWithoutLogs_SaysSo(string name)
        {
            await Pick(name);

            // A one-day period from ten to nine days ago.
            var none = await Assert.ThrowsAsync<WorkflowException>(() => Download(10, 9));

            Assert.Equal(WorkflowError.NoLogsPresent, none.Error);
        }

        [Theory]
        [InlineData(Nearby.DdName)]
        [InlineData(Nearby.SeriesIName)]
        public async Task Download_CancelledWhileReadingRows_StoresNothing(string name)
        {
            await Pick(name);

            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => Download(4, 0, onMessage: (message, tokenSource) =>
            {
                // Cancels at the first message about a record, which is while rows are being read.
                if (message.Contains("Record "))
                    tokenSource.Cancel();
            }));

            // Summing both tables makes the check hold for either locator type.
            Assert.Equal(0, await db.Table<DdLogSessionInfo>().CountAsync() + await db.Table<SeriesILogSessionInfo>().CountAsync());
            // The link works again for the next download.
            Assert.Equal(2, (await Download(4, 0)).Count);
        }

        [Fact]
        public async Task AutoSync_AfterTheHandleRelease_DownloadsTheLastDay()
        {
            await Pick(Nearby.DdName);

            // AutoSync exists only on the DD workflow interface, hence the cast.
            var stored = await Run((workflow, tokenSource, stored) => ((IDdLocatorWorkflowService)workflow).AutoSync(tokenSource, device, stored,
                message =>
                {
                    // When the workflow asks for the handle to be released, the test releases it
                    // on the nearby DD.
                    if (message == GalsaTraTextStrings.ReleaseHandle)
                        nearby.Dd.ReleaseHandle();
                }, stored.Add));

            // A session stored by AutoSync carries the auto-sync flag.
            Assert.True(((DdLogSessionInfo)stored.Single()).IsAutoSync);
        }
    }
}
