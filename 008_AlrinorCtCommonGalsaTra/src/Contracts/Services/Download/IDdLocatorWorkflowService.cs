/*
 * Both members return a Task; auto sync cancels through a token source, while the upload queue
 * takes a plain token and a ManualResetEventSlim beside it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Ct.Common.GalsaTra.Contracts.Models;
using Alrinor.Ct.Common.GalsaTra.Models;

namespace Alrinor.Ct.Common.GalsaTra.Contracts.Services.Download
{
    /// <summary>
    /// The DD-only steps: auto sync and the upload queue it feeds.
    /// </summary>
    public interface IDdLocatorWorkflowService
    {
        /// <summary>
        /// setMessage and newSessionDownloaded default to null, so callers may leave them out.
        /// </summary>
        Task AutoSync(CancellationTokenSource tokenSource,
            DxsDevice selectedLocator,
            IEnumerable<ILogSessionInfo> existingLogSessionInfos,
            Action<string> setMessage = null,
            Action<ILogSessionInfo> newSessionDownloaded = null);

        Task UploadCurrentQueue(ConcurrentQueue<long> uploadQueue,
            CancellationToken token,
            ManualResetEventSlim uploadEvent,
            Action<DdLogSessionInfo> logUploader);
    }
}
