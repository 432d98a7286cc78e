using System.Collections.Generic;
using Alrinor.Ct.Common.GalsaTra.Contracts.Models;

namespace Alrinor.Ct.Common.GalsaTra.Models
{
    /// <summary>
    /// One stored session with its header and rows, as exported to CSV.
    /// </summary>
    public class AlrinorLog
    {
        public AlrinorLog(ILogSessionInfo session, IAlrinorLogHeader header, IEnumerable<IAlrinorLogRow> rows)
        {
            Session = session;
            Header = header;
            Rows = rows;
        }

        public ILogSessionInfo Session { get; }

        public IAlrinorLogHeader Header { get; }

        public IEnumerable<IAlrinorLogRow> Rows { get; }
    }
}
