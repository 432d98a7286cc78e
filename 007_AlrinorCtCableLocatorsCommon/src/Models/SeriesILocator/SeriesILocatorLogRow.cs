using Alrinor.Ct.CableLocators.Common.Attributes;
using Alrinor.Ct.CableLocators.Common.Models.MultipleLocators;
using Alrinor.Ct.CableLocators.Common.Mvvm;
using Alrinor.Ct.CableLocators.Common.Services.Locators;
using System;

namespace Alrinor.Ct.CableLocators.Common.Models.SeriesILocator
{
    public class SeriesILocatorLogRow : BindableBase
    {
        /// <summary>
        /// Not parsed from text; Parse sets it after the match so callers can tell whether the
        /// coordinates were present.
        /// </summary>
        private bool isNewModel;
        private double latitudeDegrees;
        private double longitudeDegrees;
        private DateTime time;
        private byte monthsToNextCalibration;
        private Est est;
        private byte batteryLevel;
        private string mode;
        private byte signalStrength;
        private bool isHazard;
        private SeriesILocatorUnit unit;
        private LocatorDepthDetectionType detectionType;
        private int? depth;

        public bool IsNewModel
        {
            get => isNewModel;
            set => SetProperty(ref isNewModel, value);
        }

        /// <summary>
        /// The pattern has four plus four digits for latitude and five plus four for longitude.
        /// These counts fit NMEA ddmm.mmmm and dddmm.mmmm, with degrees followed by minutes.
        /// </summary>
        [Parseable("LatitudeDegrees", ReadAsNmeaDegrees = true)]
        public double LatitudeDegrees
        {
            get => latitudeDegrees;
            set => SetProperty(ref latitudeDegrees, value);
        }
        [Parseable("LongitudeDegrees", ReadAsNmeaDegrees = true)]
        public double LongitudeDegrees
        {
            get => longitudeDegrees;
            set => SetProperty(ref longitudeDegrees, value);
        }
        [Parseable("Time", DatePrefix = "D", TimePrefix = "T", HasSeconds = true, DateFirst = false)]
        public DateTime Time
        {
            get => time;
            set => SetProperty(ref time, value);
        }
        /// <summary>
        /// Two digits, so 0 to 99, always fits a byte.
        /// </summary>
        [Parseable("MonthsToNextCalibration")]
        public byte MonthsToNextCalibration
        {
            get => monthsToNextCalibration;
            set => SetProperty(ref monthsToNextCalibration, value);
        }
        [Parseable("Est")]
        public Est Est
        {
            get => est;
            set => SetProperty(ref est, value);
        }
        [Parseable("BatteryLevel")]
        public byte BatteryLevel
        {
            get => batteryLevel;
            set => SetProperty(ref batteryLevel, value);
        }
        /// <summary>
        /// Any single character is accepted here and kept as text.
        /// </summary>
        [Parseable("Mode")]
        public string Mode
        {
            get => mode;
            set => SetProperty(ref mode, value);
        }
        [Parseable("SignalStrength")]
        public byte SignalStrength
        {
            get => signalStrength;
            set => SetProperty(ref signalStrength, value);
        }

        /// <summary>
        /// The row carries 0 or 1; CsvBool supplies Yes and No as its text form.
        /// </summary>
        [Parseable("IsHazard")]
        [CsvBool("Yes", "No")]
        public bool IsHazard
        {
            get => isHazard;
            set => SetProperty(ref isHazard, value);
        }
        /// <summary>
        /// The letters M or I, then L or S, follow the hazard digit with no separators, so their
        /// position in the pattern is what tells the two apart.
        /// </summary>
        [Parseable("Unit")]
        public SeriesILocatorUnit Unit
        {
            get => unit;
            set => SetProperty(ref unit, value);
        }
        [Parseable("DetectionType")]
        public LocatorDepthDetectionType DetectionType
        {
            get => detectionType;
            set => SetProperty(ref detectionType, value);
        }

        [Parseable("Depth")]
        public int? Depth
        {
            get => depth;
            set => SetProperty(ref depth, value);
        }

        /// <summary>
        /// The date/time prefix comes from the Time attribute (D and T prefixes, with seconds).
        /// Depth is three characters of digits or minus signs; "---" leaves it null. Only the new
        /// model adds signed latitude (4+4 digits) and longitude (5+4 digits) before the newline.
        /// </summary>
        public static string RegexPattern(bool isNewModel) => SeriesILocatorService.GetDateTimeRegexPattern<SeriesILocatorLogRow>(nameof(Time)) + @"C(?<MonthsToNextCalibration>[0-9]{2})E(?<Est>[0-9])B(?<BatteryLevel>[0-9])M(?<Mode>.)S(?<SignalStrength>[0-9]{2})H(?<IsHazard>[01])(?<Unit>[MI])(?<DetectionType>[LS])D(?<Depth>[0-9\-]{3})" + (isNewModel ? @"(?<LatitudeDegrees>[\+\-][0-9]{4}\.[0-9]{4})(?<LongitudeDegrees>[\+\-][0-9]{5}\.[0-9]{4})" : string.Empty) + @"\n";

        public static SeriesILocatorLogRow Parse(string message)
        {
            // New-model rows carry 21 more characters, 10 for the latitude and 11 for the
            // longitude, so a row longer than 40 characters is taken to have them. The rest of the
            // row, from C through the newline, is 21 characters.
            var isNewModel = message.Length > 40;
            var result = SeriesILocatorService.WriteSeriesILocatorProperties<SeriesILocatorLogRow>(RegexPattern(isNewModel), message);
            result.IsNewModel = isNewModel;
            return result;
        }
    }

}
