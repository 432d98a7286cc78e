/*
 * Declares an asynchronous operation that shares logs for a given set of session ids from one
 * device.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Alrinor.Ct.Common.GalsaTra.Models;

namespace Alrinor.GalsaTra.Contracts.Services;

public interface ILogSharingService
{
    Task ShareLogs(DxsDevice device, IEnumerable<long> sessionIds);
}
