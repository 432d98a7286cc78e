using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Ct.Common.GalsaTra.Contracts.Models;
using Alrinor.Ct.Common.GalsaTra.Models;

namespace Alrinor.Ct.Common.GalsaTra.Contracts.Services.Download
{
    /// <summary>
    /// Downloads a locator's log sessions into the database.
    /// </summary>
    public interface ILocatorWorkflowService
    {
        /// <summary>
        /// Downloads the sessions of the period that are not among existingLogSessionInfos, stores
        /// each with its header and rows and passes it to newSessionDownloaded. setMessage gets
        /// progress texts and updateDates the period as narrowed to the device's logs.
        /// </summary>
        Task DownloadAndWriteToDatabase(CancellationTokenSource tokenSource,
            DxsDevice selectedLocator,
            IEnumerable<ILogSessionInfo> existingLogSessionInfos,
            DateTime fromDate,
            DateTime toDate,
            Action<string> setMessage = null,
            Action<ILogSessionInfo> newSessionDownloaded = null,
            Action<DateTime, DateTime> updateDates = null);

        /// <summary>
        /// Narrows the period to the device's first and last log dates. The period ends, like the
        /// screen's, at the end of the local day of the last log, so a session later that day
        /// than the device's date for it stays inside.
        /// </summary>
        void AdjustDates(ref DateTime fromDate, ref DateTime toDate, DateTime firstDate, DateTime lastDate)
        {
            if (fromDate < firstDate)
            {
                fromDate = firstDate;
            }

            var endOfLastDay = lastDate.ToLocalTime().Date.AddTicks(863999999999L).ToUniversalTime();
            if (toDate > endOfLastDay)
            {
                toDate = endOfLastDay;
            }
        }
    }
}
