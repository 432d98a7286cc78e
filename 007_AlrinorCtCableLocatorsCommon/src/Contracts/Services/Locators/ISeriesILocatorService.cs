using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Ct.CableLocators.Common.Models.SeriesILocator;

namespace Alrinor.Ct.CableLocators.Common.Contracts.Services.Locators
{
    public interface ISeriesILocatorService
    {
        Task<SeriesILocatorUserInfo> GetUserInfo();

        Task<SeriesILocatorLogSessionInfo> GetLogSessionInfo();

        /// <summary>
        /// Header and row retrieval both take a cancellation token and an optional progress
        /// callback with two ints.
        /// </summary>
        Task<IEnumerable<SeriesILocatorLogHeader>> GetLogHeaders(CancellationToken token, SeriesILocatorLogSessionInfo logSessionInfo, DateTime fromDate, DateTime toDate, Action<int,int> progressCallback = null);

        Task<IEnumerable<SeriesILocatorLogRow>> GetLogRows(SeriesILocatorLogHeader logHeader,
            CancellationToken token,
            Action<int, int> progressCallback = null);

        Task ExitLogMode();

        SeriesILocatorDeviceInfo SeriesILocatorDeviceInfo { get; }
    }
}
