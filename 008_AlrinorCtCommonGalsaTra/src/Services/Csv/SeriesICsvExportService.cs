using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using Alrinor.Ct.CableLocators.Common.Attributes;
using Alrinor.Ct.CableLocators.Common.Extensions;
using Alrinor.Ct.CableLocators.Common.Models.SeriesILocator;
using Alrinor.Ct.Common.GalsaTra.Contracts.Models;
using Alrinor.Ct.Common.GalsaTra.Contracts.Services;
using Alrinor.Ct.Common.GalsaTra.Extensions;
using Alrinor.Ct.Common.GalsaTra.Models;

namespace Alrinor.Ct.Common.GalsaTra.Services.Csv
{
    public class SeriesICsvExportService : IAlrinorCsvExportService
    {
        private const string TableHeader = "Time,Date,Cal Due,EST,Battery(0-9),Mode,Signal,Hazard,Unit,Line/Sonde,Depth,Latitude,Longitude";

        public string Serialize(string serialNumber, IAlrinorLogHeader header, IEnumerable<IAlrinorLogRow> rows, string transferredBy)
        {
            var sb = new StringBuilder();
            sb.Append(SerializeHeader(serialNumber, (SeriesILogHeader)header, transferredBy));
            sb.AppendLine();
            sb.Append(TableHeader);
            sb.AppendLine();
            foreach (SeriesILogRow row in rows)
            {
                sb.Append(SerializeRow(row));
                sb.AppendLine();
            }

            return sb.ToString();
        }

        public string SerializeHeader(string serialNumber, SeriesILogHeader header, string transferredBy)
        {
            var sb = new StringBuilder();
            var tableItems = new List<string>();

            string name = $"Transferred By,{transferredBy.ToCsvField()}";
            tableItems.Add(name);
            // The quoted literals in the format string put both label,value pairs on one line, and
            // the values are read from the UTC clock.
            string transferDate = DateTime.UtcNow.ToString("'Transfer Date,'dd/MM/yyyy',Transfer Time,'HH:mm:ss", CultureInfo.InvariantCulture);
            tableItems.Add(transferDate);
            // The session time is printed as stored, to the minute, with no UTC conversion.
            string sessionDate = header.LogSessionTime.ToString("'RTC Date,'dd/MM/yyyy',RTC Time,'HH:mm", CultureInfo.InvariantCulture);
            tableItems.Add(sessionDate);
            tableItems.Add($"FileIndex,{header.DeviceSessionId}");
            tableItems.Add($"FileStartAddr,{header.InternalMemoryPageOfLogSessionInLocator}");
            string fileLength = $"FileLength,{header.NumberOfRows}";
            tableItems.Add(fileLength);
            string device = $"SerialNo,"+serialNumber.ToCsvField();
            tableItems.Add(device);
            string user = $"UserID,"+header.UserName.ToCsvField();
            tableItems.Add(user);
            string firmware = $"Firmware Ver,"+header.FirmwareVersion.ToCsvField();
            tableItems.Add(firmware);
            // The model value "175" is written as "750xf", and any other value is escaped and
            // written as it is.
            string model = $"Model,"+(header.ModelName == "175"? "750xf":header.ModelName.ToCsvField());
            tableItems.Add(model);
            sb.AppendJoin('\n', tableItems);
            return sb.ToString();
        }

        public string SerializeRow(SeriesILogRow row)
        {
            var sb = new StringBuilder();
            var tableItems = new List<string>();
            
            string time = row.Time.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
            tableItems.Add(time);
            string date = row.Time.ToString("dd/MM/yyy", CultureInfo.InvariantCulture);
            tableItems.Add(date);
            string monthsToNextCalibration = row.MonthsToNextCalibration.ToString(CultureInfo.InvariantCulture);
            tableItems.Add(monthsToNextCalibration);
            string est = row.Est.GetAttributeOfType<CsvEnumAttribute>().CsvValue;
            tableItems.Add(est);
            string batteryLevel = row.BatteryLevel.ToString(CultureInfo.InvariantCulture);
            tableItems.Add(batteryLevel);
            string mode = ExportMode(row.Mode);
            tableItems.Add(mode);
            string signalStrength = row.SignalStrength.ToString(CultureInfo.InvariantCulture);
            tableItems.Add(signalStrength);
            // The labels come from the CsvBoolAttribute on the property named here, which must
            // exist and carry that attribute.
            var hazard = row.GetType().GetProperty("IsHazard").GetCustomAttribute<CsvBoolAttribute>();
            string hazardStatus = row.IsHazard ? hazard.True : hazard.False;
            tableItems.Add(hazardStatus);
            string unit = row.Unit.GetAttributeOfType<CsvEnumAttribute>().CsvValue;
            tableItems.Add(unit);
            string detectionType = row.DetectionType.GetAttributeOfType<CsvEnumAttribute>().CsvValue;
            tableItems.Add(detectionType);
            string depth = ExportDepth(row.Depth, row.Unit);
            tableItems.Add(depth);
            // Older models write 11 fields, and newer ones add two coordinates to match the 13
            // column titles.
            if (row.IsNewModel)
            {
                tableItems.Add(ExportLatLong(row.LatitudeDegrees, true));
                tableItems.Add(ExportLatLong(row.LongitudeDegrees, false));
            }
            sb.AppendJoin(',', tableItems);
            return sb.ToString();
        }

        /// <summary>
        /// Writes signed whole degrees followed by decimal minutes, with degrees padded to two
        /// digits for latitude and three for longitude. For example, latitude 51.5 gives "+51" and
        /// "30.0000", written as "+5130.0000". Longitude -0.1275 gives "-000" and "07.6500",
        /// written as "-00007.6500".
        /// </summary>
        public static string ExportLatLong(double value, bool isLatitude)
        {
            // The sign is taken from the value, since the truncated degrees are 0 between 0 and -1.
            int d = (int)value;
            double mins = (Math.Abs(value) - Math.Abs(d)) * 60 ;
            string degs = (value < 0 ? "-" : "+") + Math.Abs(d).ToString(isLatitude ? "00" : "000", CultureInfo.InvariantCulture);
            string minutes = mins.ToString("00.0000", CultureInfo.InvariantCulture);
            return degs + minutes;
        }

        /// <summary>
        /// Letters A to G and digits 0 to 6 name the same seven modes, and any other code prints an
        /// empty field.
        /// </summary>
        private static string ExportMode(string mode)
        {
            return mode switch
            {
                "A" => "Power",
                "0" => "Power",
                "B" => "Radio",
                "1" => "Radio",
                "C" => "8KHz",
                "2" => "8KHz",
                "D" => "33KHz",
                "3" => "33KHz",
                "E" => "Auto",
                "4" => "Auto",
                "F" => "512Hz",
                "5" => "512Hz",
                "G" => "640Hz",
                "6" => "640Hz",
                _ => ""
            };
        }

        /// <summary>
        /// A missing depth prints "---" and a metric depth prints unchanged, while any other unit
        /// is converted to feet and inches.
        /// </summary>
        private static string ExportDepth(int? depth, SeriesILocatorUnit unit)
        {
            string depthValue = "";
            if (!depth.HasValue)
            {
                depthValue = "---";
            }
            else if (unit == SeriesILocatorUnit.Metric)
            {
                depthValue = depth.ToString();
            }
            else
            {
                // Depth is divided by 2.54 to turn it into whole inches; 254 gives 100 inches,
                // printed as 8'4".
                double totalInches = Math.Round(depth.Value / 2.53999996185303);
                double foot = Math.Floor(totalInches / 12);
                double inches = totalInches % 12;
                depthValue = $"{foot}'{inches}\"";
            }

            return depthValue;
        }
    }
}
