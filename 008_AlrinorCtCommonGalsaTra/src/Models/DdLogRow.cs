/*
 * Keeps one DD log row as a SQLite row. The second constructor copies the readings of a
 * DdLocatorLogRow, and SQLite uses the parameterless one when it reads rows back. LogHeaderId
 * links each row to its DdLogHeader. Time gets UTC kind on every set. The two boolean flags carry
 * CsvBool attributes with a pair of texts for the export.
 */
using System;
using Alrinor.Ct.CableLocators.Common.Attributes;
using Alrinor.Ct.CableLocators.Common.Models.DdLocator;
using Alrinor.Ct.CableLocators.Common.Models.MultipleLocators;
using Alrinor.Ct.Common.GalsaTra.Contracts.Models;
using SQLite;

namespace Alrinor.Ct.Common.GalsaTra.Models
{
    /// <summary>
    /// The stored copy of one DD log row, linked to its header by LogHeaderId.
    /// </summary>
    public class DdLogRow : IAlrinorLogRow
    {
        private DateTime time;

        public DdLogRow()
        {
        }

        public DdLogRow(DdLocatorLogRow row)
        {
            LatitudeDegrees = row.LatitudeDegrees;
            LongitudeDegrees = row.LongitudeDegrees;
            // This assignment goes through the Time setter, so the copied value becomes UTC kind
            // even if the device row had Local or Unspecified kind. The ticks themselves are not
            // shifted.
            Time = row.Time;
            Current = row.Current;
            Depth = row.Depth;
            HealthCheck = row.HealthCheck;
            BatteryPercentage = row.BatteryPercentage;
            HazardState = row.HazardState;
            SwingAlert = row.SwingAlert;
            DetectionMode = row.DetectionMode;
            DetectionFrequency = row.DetectionFrequency;
            LocatorScale = row.LocatorScale;
            NumericScaleSsi = row.NumericScaleSsi;
            OverloadProtection = row.OverloadProtection;
            Unit = row.Unit;
            DetectionType = row.DetectionType;
            GpsState = row.GpsState;
            NumberOfGpsSatellites = row.NumberOfGpsSatellites;
            PointOfInterest = row.PointOfInterest;
            TriggerRelease = row.TriggerRelease;
            CalibrationTest = row.CalibrationTest;
            BluetoothMode = row.BluetoothMode;
            DepthStatus = row.DepthStatus;
            FaultCode = row.FaultCode;
        }

        /// <summary>
        /// SQLite assigns this on insert; it stays 0 until then.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public long Id { get; set; }

        /// <summary>
        /// This is the Id of the owning DdLogHeader. The copy constructor does not set it, so it
        /// stays 0 until the caller assigns the stored header's Id.
        /// </summary>
        public long LogHeaderId { get; set; }

        public double LatitudeDegrees { get; set; }

        public double LongitudeDegrees { get; set; }

        /// <summary>
        /// UTC; SQLite gives the stored ticks back without a kind, so the kind is set again here.
        /// </summary>
        public DateTime Time
        {
            get => time;
            set => time = DateTime.SpecifyKind(value, DateTimeKind.Utc);
        }

        public float Current { get; set; }

        public float Depth { get; set; }

        public DdLocatorTestStatus HealthCheck { get; set; }

        public byte BatteryPercentage { get; set; }

        public DdLocatorHazardState HazardState { get; set; }

        public DdLocatorSwingAlert SwingAlert { get; set; }

        public DdLocatorDetectionMode DetectionMode { get; set; }

        public DdLocatorFrequency DetectionFrequency { get; set; }

        public byte LocatorScale { get; set; }

        public ushort NumericScaleSsi { get; set; }

        /// <summary>
        /// SQLite-net stores this as an integer 0 or 1. The CsvBool texts "Yes" and "---" apply
        /// only when the flag is written out.
        /// </summary>
        [CsvBool("Yes", "---")]
        public bool OverloadProtection { get; set; }

        public DdLocatorUnit Unit { get; set; }

        public LocatorDepthDetectionType DetectionType { get; set; }

        public DdLocatorGpsState GpsState { get; set; }

        public byte NumberOfGpsSatellites { get; set; }

        public sbyte PointOfInterest { get; set; }

        /// <summary>
        /// This uses the same text pair as OverloadProtection, so both flags read alike in the
        /// export.
        /// </summary>
        [CsvBool("Yes", "---")]
        public bool TriggerRelease { get; set; }

        public DdLocatorTestStatus CalibrationTest { get; set; }

        public DdLocatorBluetoothMode BluetoothMode { get; set; }

        public DdLocatorDepthStatus DepthStatus { get; set; }

        public string FaultCode { get; set; }
    }
}
