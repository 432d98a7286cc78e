using System;
using Alrinor.Ct.Common.GalsaTra.Contracts.Models;
using SQLite;

namespace Alrinor.Ct.Common.GalsaTra.Models
{
    /// <summary>
    /// A Series I log session stored for a device; the session name is the device's session id.
    /// </summary>
    public class SeriesILogSessionInfo : ILogSessionInfo
    {
        [PrimaryKey, AutoIncrement]
        public long Id { get; set; }

        public long DeviceId { get; set; }

        public string SessionName { get; set; }

        public DateTime SessionTime { get; set; }

        public int NumberOfRecords { get; set; }

        public DateTime DownloadTime { get; set; }

        public bool Selected { get; set; }

        public bool UploadedToDxManager { get; set; }
    }
}
