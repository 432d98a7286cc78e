using global::System;
using global::System.Collections.Generic;
using global::System.Threading;
using global::System.Threading.Tasks;
using global::Alrinor.Ct.Common.GalsaTra.Models;
using global::Alrinor.GalsaTra.Alrinor.GalsaTra.SoapApi;

namespace Alrinor.GalsaTra.Contracts.Services
{
    public interface IDxManagerService
    {
        /// <summary>
        /// Null when no user is signed in.
        /// </summary>
        ApiEmployee? LoggedInUser { get; }

        /// <summary>Dx manager login method.</summary>
        /// <param name="email">email.</param>
        /// <param name="password">password.</param>
        /// <returns>success state.</returns>
        Task<bool> Login(string email, string password);

        Task<bool> IsLoggedIn();

        bool Logout();

        IReadOnlyList<ApiEmployee> GetEmployees();

        /// <summary>
        /// Reports progress as a pair of the current file and the total file count.
        /// </summary>
        event EventHandler<(int Current, int FileCount)> OnFileUploadProgress;

        /// <summary>Uploads the logs of the given sessions.</summary>
        /// <param name="device">selected dx device.</param>
        /// <param name="sessionIds">session ids to upload.</param>
        /// <param name="userId">the user guid.</param>
        /// <param name="token">the cancellation token.</param>
        Task<List<string>> UploadLogs(DxsDevice device, IEnumerable<long> sessionIds, Guid userId, CancellationToken token);
    }
}
