/*
 * Keeps a DD log session listed by a device. The copy constructor takes the name, time and record
 * count from the DdLocatorLogSessionInfo. DeviceId, DownloadTime and the flags keep their defaults
 * until the caller sets them.
 */
using System;
using Alrinor.Ct.CableLocators.Common.Models.DdLocator;
using Alrinor.Ct.Common.GalsaTra.Contracts.Models;
using SQLite;

namespace Alrinor.Ct.Common.GalsaTra.Models
{
    /// <summary>
    /// A DD log session stored for a device; the session name is the device's own name for it.
    /// </summary>
    public class DdLogSessionInfo : ILogSessionInfo
    {
        public DdLogSessionInfo()
        {
        }

        public DdLogSessionInfo(DdLocatorLogSessionInfo logSessionInfo)
        {
            SessionName = logSessionInfo.SessionName;
            // SessionTime is copied as it is. Unlike the header and row times, its kind is not set
            // to UTC here.
            SessionTime = logSessionInfo.SessionTime;
            NumberOfRecords = logSessionInfo.NumberOfRecords;
        }

        [PrimaryKey, AutoIncrement]
        public long Id { get; set; }

        public long DeviceId { get; set; }

        public string SessionName { get; set; }

        public DateTime SessionTime { get; set; }

        public int NumberOfRecords { get; set; }

        public DateTime DownloadTime { get; set; }

        public bool Selected { get; set; }

        public bool IsAutoSync { get; set; }

        public bool UploadedToDxManager { get; set; }
    }
}
