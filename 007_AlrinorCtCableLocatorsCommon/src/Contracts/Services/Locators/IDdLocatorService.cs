using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Ct.CableLocators.Common.Models.DdLocator;

namespace Alrinor.Ct.CableLocators.Common.Contracts.Services.Locators
{
    /// <summary>
    /// Session-level operations on a DD locator. SessionId is null while no session exists.
    /// </summary>
    public interface IDdLocatorService
    {
        int? SessionId { get; }

        //Session related commands

        /// <summary>
        /// Log in to the device.
        /// </summary>
        Task<int> Login(string userName, string passWord);
        /// <summary>
        /// Logout from device login.
        /// </summary>
        Task Logout();

        /// <summary>
        /// Switch on Log Retrieval Mode on the device.
        /// </summary>
        Task EnterLogRetrievalMode();

        /// <summary>
        /// Switch off Log Retrieval Mode on the device.
        /// </summary>
        Task ExitLogRetrievalMode();

        /// <summary>
        /// The first and last dates for which the device holds logs.
        /// </summary>
        Task<(DateTime StartDate, DateTime EndDate)> GetDatesLogged();

        Task<IEnumerable<DdLocatorLogSessionInfo>> GetLogSessionInfosForDateRange(DateTime startDate,
            DateTime endDate);

        Task<DdLocatorLogHeader> GetHeader(DdLocatorLogSessionInfo logSessionInfo);
        /// <summary>
        /// Picks the newest header from the given sessions.
        /// </summary>
        Task<DdLocatorLogHeader> GetLatestHeader(IEnumerable<DdLocatorLogSessionInfo> logSessionInfos);
        /// <summary>
        /// The progress callback receives two ints, such as done and total.
        /// </summary>
        Task<DdLocatorLogSession> GetLogSession(DdLocatorLogSessionInfo logSessionInfo, CancellationToken token, Action<int, int> progressCallBack = null );

        Task EnterAutoSyncMode();

        Task ExitAutoSyncMode();

        /// <summary>
        /// Waits until the device handle is released.
        /// </summary>
        Task WaitForHandleRelease();

    }
}
