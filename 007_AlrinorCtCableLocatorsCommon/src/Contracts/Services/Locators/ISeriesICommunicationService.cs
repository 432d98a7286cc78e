using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Ct.CableLocators.Common.Models.SeriesILocator;

namespace Alrinor.Ct.CableLocators.Common.Contracts.Services.Locators
{
    public interface ISeriesICommunicationService
    {

        /// <summary>
        /// Each waiting request carries an expected pattern, and the timeout defaults to 5000
        /// milliseconds.
        /// </summary>
        Task<string> SendAndWait(string message, string expectedPattern, int timeoutMilliseconds = 5000);

        Task SendWithoutWaiting(string message);

        /// <summary>
        /// Cancellation is by token, and the two-int progress callback is optional.
        /// </summary>
        Task<IEnumerable<SeriesILocatorLogRow>> GetLogRows(int numberOfRows, CancellationToken token,
            Action<int, int> progressCallback = null, int timeoutMilliseconds = 5000);

        SeriesILocatorDeviceInfo SeriesILocatorDeviceInfo { get; }
    }
}
