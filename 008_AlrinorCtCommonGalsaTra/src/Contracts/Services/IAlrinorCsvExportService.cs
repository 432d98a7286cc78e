using System.Collections.Generic;
using Alrinor.Ct.Common.GalsaTra.Contracts.Models;

namespace Alrinor.Ct.Common.GalsaTra.Contracts.Services
{
    /// <summary>
    /// Writes one stored log session as CSV text.
    /// </summary>
    public interface IAlrinorCsvExportService
    {
        string Serialize(string serialNumber,
            IAlrinorLogHeader header,
            IEnumerable<IAlrinorLogRow> rows,
            string transferredBy);
    }
}
