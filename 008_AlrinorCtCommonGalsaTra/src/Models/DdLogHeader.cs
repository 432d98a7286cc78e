/*
 * Keeps a DD log header as a SQLite row. The second constructor copies the header fields from the
 * DdLocatorLogHeader read from the device, and SQLite uses the parameterless one when it reads the
 * table. LogSessionId ties the row to a stored DdLogSessionInfo. LogSessionTime gets UTC kind
 * whenever it is set, whether by the copy constructor or by SQLite.
 */
using System;
using Alrinor.Ct.CableLocators.Common.Models.DdLocator;
using Alrinor.Ct.Common.GalsaTra.Contracts.Models;
using SQLite;

namespace Alrinor.Ct.Common.GalsaTra.Models
{
    /// <summary>
    /// The stored copy of a DD log header, linked to its session by LogSessionId.
    /// </summary>
    public class DdLogHeader : IAlrinorLogHeader
    {
        private DateTime logSessionTime;

        public DdLogHeader()
        {
        }

        public DdLogHeader(DdLocatorLogHeader header)
        {
            LogSessionTime = header.LogSessionTime;
            NumberOfRows = header.NumberOfRows;
            CalibrationDueTime = header.CalibrationDueTime;
            EmailAddress = header.EmailAddress;
            CompanyUrl = header.CompanyUrl;
            CompanyName = header.CompanyName;
            Notes = header.Notes;
            UserName = header.UserName;
            ModelName = header.ModelName;
            CompanyPhoneNumber = header.CompanyPhoneNumber;
            UserPhoneNumber = header.UserPhoneNumber;
            FirmwareVersion = header.FirmwareVersion;
            TimeOffset = header.TimeOffset;
            HasMaintenanceReminder = header.HasMaintenanceReminder;
        }

        /// <summary>
        /// AutoIncrement makes SQLite assign this key on insert. The rows of this header refer to
        /// it through DdLogRow.LogHeaderId.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public long Id { get; set; }

        /// <summary>
        /// This is the Id of the owning session. The copy constructor leaves it at 0, so it has to
        /// be set from the stored session before inserting, or the header cannot be found by
        /// session.
        /// </summary>
        public long LogSessionId { get; set; }

        /// <summary>
        /// UTC; SQLite gives the stored ticks back without a kind, so the kind is set again here.
        /// </summary>
        public DateTime LogSessionTime
        {
            get => logSessionTime;
            // SpecifyKind keeps the ticks and only changes the kind. For example, an Unspecified
            // 10:00 read back becomes UTC 10:00, with no shift from local time.
            set => logSessionTime = DateTime.SpecifyKind(value, DateTimeKind.Utc);
        }

        public uint NumberOfRows { get; set; }

        public DateTime CalibrationDueTime { get; set; }

        public string EmailAddress { get; set; }

        public string CompanyUrl { get; set; }

        public string CompanyName { get; set; }

        public string Notes { get; set; }

        public string UserName { get; set; }

        public string ModelName { get; set; }

        public string CompanyPhoneNumber { get; set; }

        public string UserPhoneNumber { get; set; }

        public string FirmwareVersion { get; set; }

        public DdLocatorTimeOffset TimeOffset { get; set; }

        public bool HasMaintenanceReminder { get; set; }
    }
}
