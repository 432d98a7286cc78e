using System;
using Alrinor.Ct.CableLocators.Common.Attributes;
using Alrinor.Ct.CableLocators.Common.Models.MultipleLocators;
using Alrinor.Ct.CableLocators.Common.Models.SeriesILocator;
using Alrinor.Ct.Common.GalsaTra.Contracts.Models;
using SQLite;

namespace Alrinor.Ct.Common.GalsaTra.Models
{
    /// <summary>
    /// The stored copy of one Series I log row, linked to its header by LogHeaderId.
    /// </summary>
    public class SeriesILogRow : IAlrinorLogRow
    {
        public SeriesILogRow()
        {
        }

        public SeriesILogRow(SeriesILocatorLogRow row)
        {
            IsNewModel = row.IsNewModel;
            LatitudeDegrees = row.LatitudeDegrees;
            LongitudeDegrees = row.LongitudeDegrees;
            Time = row.Time;
            MonthsToNextCalibration = row.MonthsToNextCalibration;
            Est = row.Est;
            BatteryLevel = row.BatteryLevel;
            Mode = row.Mode;
            SignalStrength = row.SignalStrength;
            IsHazard = row.IsHazard;
            Unit = row.Unit;
            DetectionType = row.DetectionType;
            Depth = row.Depth;
        }

        [PrimaryKey, AutoIncrement]
        public long Id { get; set; }

        /// <summary>
        /// The copy constructor does not set this, so it stays 0 until the caller gives it the
        /// stored header's Id. A row left at 0 matches no header, since SQLite starts AutoIncrement
        /// ids at 1.
        /// </summary>
        public long LogHeaderId { get; set; }

        public bool IsNewModel { get; set; }

        public double LatitudeDegrees { get; set; }

        public double LongitudeDegrees { get; set; }

        /// <summary>
        /// Unlike DdLogRow.Time, this property has no setter that changes the kind, so the kind is
        /// kept as given.
        /// </summary>
        public DateTime Time { get; set; }

        public byte MonthsToNextCalibration { get; set; }

        public Est Est { get; set; }

        public byte BatteryLevel { get; set; }

        public string Mode { get; set; }

        public byte SignalStrength { get; set; }

        /// <summary>
        /// This flag is exported with "Yes" and "No", while the DD row flags use "---" as their
        /// second text.
        /// </summary>
        [CsvBool("Yes", "No")]
        public bool IsHazard { get; set; }

        public SeriesILocatorUnit Unit { get; set; }

        public LocatorDepthDetectionType DetectionType { get; set; }

        /// <summary>
        /// The type is nullable, so a row can have no depth, and SQLite-net stores null for it.
        /// </summary>
        public int? Depth { get; set; }
    }
}
