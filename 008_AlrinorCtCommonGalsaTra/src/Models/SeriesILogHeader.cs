using System;
using Alrinor.Ct.CableLocators.Common.Models.SeriesILocator;
using Alrinor.Ct.Common.GalsaTra.Contracts.Models;
using SQLite;

namespace Alrinor.Ct.Common.GalsaTra.Models
{
    /// <summary>
    /// The stored copy of a Series I log header with the device facts read in the same run.
    /// </summary>
    public class SeriesILogHeader : IAlrinorLogHeader
    {
        public SeriesILogHeader()
        {
        }

        public SeriesILogHeader(SeriesILocatorLogHeader header)
        {
            DeviceSessionId = header.DeviceSessionId;
            InternalMemoryPageOfLogSessionInLocator = header.InternalMemoryPageOfLogSessionInLocator;
            NumberOfRows = header.NumberOfRows;
            LogSessionTime = header.LogSessionTime;
        }

        [PrimaryKey, AutoIncrement]
        public long Id { get; set; }

        /// <summary>
        /// SeriesILocatorRepository finds the header of a stored session by comparing this value
        /// with SeriesILogSessionInfo.Id.
        /// </summary>
        public long LogSessionId { get; set; }

        public int DeviceSessionId { get; set; }

        public int InternalMemoryPageOfLogSessionInLocator { get; set; }

        public int NumberOfRows { get; set; }

        public DateTime LogSessionTime { get; set; }

        public string FirmwareVersion { get; set; }

        public string ModelName { get; set; }

        public string UserName { get; set; }
    }
}
