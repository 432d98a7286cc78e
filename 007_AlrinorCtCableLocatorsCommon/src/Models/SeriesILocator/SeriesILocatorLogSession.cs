/*
 * Pairs a parsed log header with its rows. Rows starts empty, pre-sized to the header's
 * NumberOfRows, and is left for callers to fill.
 */
using Alrinor.Ct.CableLocators.Common.Mvvm;
using System.Collections.Generic;

namespace Alrinor.Ct.CableLocators.Common.Models.SeriesILocator
{
    public class SeriesILocatorLogSession : BindableBase
    {
        public SeriesILocatorLogSession(SeriesILocatorLogHeader header)
        {
            Header = header;

            Rows = new List<SeriesILocatorLogRow>(header.NumberOfRows);
        }

        public SeriesILocatorLogHeader Header { get; }
        public IList<SeriesILocatorLogRow> Rows { get; }
    }

}
