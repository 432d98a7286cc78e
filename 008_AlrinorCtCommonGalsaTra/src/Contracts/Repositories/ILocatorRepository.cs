using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Ct.Common.GalsaTra.Contracts.Models;
using Alrinor.Ct.Common.GalsaTra.Models;

namespace Alrinor.Ct.Common.GalsaTra.Contracts.Repositories
{
    /// <summary>
    /// Stored log sessions of one locator family.
    /// </summary>
    public interface ILocatorRepository
    {
        /// <summary>
        /// Each session with its header and rows.
        /// </summary>
        Task<List<AlrinorLog>> GetByLogSessionIds(IEnumerable<long> sessionIds);

        /// <summary>
        /// Sessions of the locator whose session time lies in the period, newest first.
        /// </summary>
        Task<IEnumerable<ILogSessionInfo>> GetLogSessionsByLocatorId(long locatorId, DateTime from, DateTime to);

        /// <summary>
        /// The session of the locator downloaded last, or null.
        /// </summary>
        Task<ILogSessionInfo> GetLastDownloadSession(long locatorId);

        /// <summary>
        /// Ids of the locator's selected auto-sync sessions not yet uploaded, newest first.
        /// </summary>
        Task<IEnumerable<long>> GetNonUploadedAutoSyncSessionIds(long locatorId);

        /// <summary>
        /// Deletes the sessions with their headers and rows.
        /// </summary>
        Task DeleteByIds(IEnumerable<long> logSessionIds, CancellationTokenSource tokenSource);
    }
}
