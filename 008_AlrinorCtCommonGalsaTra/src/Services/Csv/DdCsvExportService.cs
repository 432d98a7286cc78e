/*
 * Writes one locator log as CSV text in three parts: a block of label,value lines about the
 * transfer, session, device and company, then a line of column titles, then one line per logged
 * row. Serialize casts the header and rows to the Dd model types, so any other implementation of
 * those interfaces fails with an invalid cast. The header's time offset is parsed once from its
 * CSV label and applied to every row's UTC time. Enum values are written as their CsvEnumAttribute
 * labels and flags as CsvBoolAttribute labels. Numbers use the invariant culture, so a decimal
 * comma never splits a field.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Alrinor.Ct.CableLocators.Common.Attributes;
using Alrinor.Ct.CableLocators.Common.Extensions;
using Alrinor.Ct.CableLocators.Common.Models.DdLocator;
using Alrinor.Ct.Common.GalsaTra.Contracts.Models;
using Alrinor.Ct.Common.GalsaTra.Contracts.Services;
using Alrinor.Ct.Common.GalsaTra.Extensions;
using Alrinor.Ct.Common.GalsaTra.Models;

namespace Alrinor.Ct.Common.GalsaTra.Services.Csv
{
    public class DdCsvExportService : IAlrinorCsvExportService
    {
        /// <summary>
        /// Written where a value is absent or has no meaning in the row's current state.
        /// </summary>
        private const string NoValue = "---";
        /// <summary>
        /// Written for a point of interest outside 1 to 9, and for GPS states other than available
        /// or not available.
        /// </summary>
        private const string X = "-X-";

        private const string Separator = ",";
        /// <summary>
        /// These are the 22 column titles, and their count also sets the padding on each header
        /// line, so adding a column here widens the header block too.
        /// </summary>
        private const string TableHeader =
            "Offset Time,Date,Health Check,Battery (%),Fault Code,Hazard,Swing,Mode,Locator Scale,Numeric Scale,Overload Protection,"
            + "Depth,Current,Unit,Line/Sonde,Latitude,Longitude,GPS Satellites,Point Of Interest,Trigger Release,Cal Test,Comm";

        public string Serialize(string serialNumber,
            IAlrinorLogHeader header,
            IEnumerable<IAlrinorLogRow> rows,
            string transferredBy)
        {
            var sb = new StringBuilder();
            sb.Append(SerializeHeader(serialNumber, (DdLogHeader)header, transferredBy));
            sb.AppendLine();
            sb.Append(TableHeader);
            sb.AppendLine();
            (var hours, var minutes) = GetTimeOffsetFromEnum(((DdLogHeader)header).TimeOffset);
            foreach (DdLogRow row in rows)
            {
                sb.Append(SerializeRow(row, hours, minutes));
                sb.AppendLine();
            }

            return sb.ToString();
        }

        /// <summary>
        /// Reads the offset from the enum value's CSV label through the pattern's optional minus
        /// sign, hours and minutes. The sign is applied to both parts, so "-5hr 30min" yields (-5,
        /// -30) and both parts move the time in the same direction.
        /// </summary>
        public static (int hours, int minutes) GetTimeOffsetFromEnum(DdLocatorTimeOffset offset)
        {
            string value = offset.GetAttributeOfType<CsvEnumAttribute>().CsvValue;
            var r = new Regex(@"(\-?)(\d{1,2})hr (\d{1,2})min");
            Match m = r.Match(value);
            int hours = 0;
            int minutes = 0;
            if (m.Groups.Count != 4)
            {
                return (hours, minutes);
            }

            int sign = m.Groups[1].Value == "-" ? -1 : 1;
            hours = int.Parse(m.Groups[2].Value) * sign;
            minutes = int.Parse(m.Groups[3].Value) * sign;
            return (hours, minutes);
        }


        public string SerializeHeader(string serialNumber, DdLogHeader header, string transferredBy)
        {
            var sb = new StringBuilder();
            var tableItems = new List<string>();
            // use number of columns in csv to export table headers as padding for the header section
            int numberOfColumns = TableHeader.Split(Separator).Length;

            string padding = "";
            // Twenty-two columns give 20 commas, so each "label,value" line plus its padding has
            // 22 fields, the same as every data line.
            for (int i = 0; i < numberOfColumns - 2; i++)
            {
                padding += Separator;
            }

            string name = $"Transferred By,{transferredBy.ToCsvField()}" + padding;
            tableItems.Add(name);
            // Transfer date and time use the local clock, while the UTC lines below read the clock
            // again in UTC.
            DateTime now = DateTime.Now;
            string transferDate = $"Transfer Date," + now.ToString("dd/MM/yyy", CultureInfo.InvariantCulture) + padding;
            tableItems.Add(transferDate);
            string transferTime = "Transfer Time," + now.ToString(@"HH:mm:ss", CultureInfo.InvariantCulture) + padding;
            tableItems.Add(transferTime);
            DateTime utcNow = DateTime.UtcNow;
            string utcDate = $"UTC Date," + utcNow.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + padding;
            tableItems.Add(utcDate);
            string utcTime = "UTC Time," + utcNow.ToString(@"HH:mm:ss", CultureInfo.InvariantCulture) + padding;
            tableItems.Add(utcTime);
            string timeOffset = header.TimeOffset.GetAttributeOfType<CsvEnumAttribute>().CsvValue;
            string offset = "UTC Time Offset," + timeOffset + padding;
            tableItems.Add(offset);
            // The session time is shown in UTC, unlike the local transfer lines above.
            DateTime sessionTime = header.LogSessionTime.ToUniversalTime();
            string sessionDate =
                $"Session Date," + sessionTime.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + padding;
            tableItems.Add(sessionDate);
            string sessionTimeLine =
                $"Session Time," + sessionTime.ToString(@"HH:mm:ss", CultureInfo.InvariantCulture) + padding;
            tableItems.Add(sessionTimeLine);
            string fileLength = $"File Length,{header.NumberOfRows}" + padding;
            tableItems.Add(fileLength);
            string model = $"Model," + header.ModelName.ToCsvField() + padding;
            tableItems.Add(model);
            string device = $"Serial No," + serialNumber.ToCsvField() + padding;
            tableItems.Add(device);
            string firmware = $"Firmware Ver," + header.FirmwareVersion.ToCsvField() + padding;
            tableItems.Add(firmware);
            DateTime date = header.CalibrationDueTime;
            // The calibration due time is printed as stored, with no time zone conversion.
            string calDue = "Cal Due," + date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + padding;
            tableItems.Add(calDue);
            string featureMode = header.HasMaintenanceReminder ? "On" : "Off";
            string scheduler = $"Maintenance scheduler," + featureMode + padding;
            tableItems.Add(scheduler);
            string companyName = $"Company Name," + header.CompanyName.ToCsvField() + padding;
            tableItems.Add(companyName);
            string companyTelephone = $"Company Telephone," + header.CompanyPhoneNumber.ToCsvField() + padding;
            tableItems.Add(companyTelephone);
            // The optional contact and user fields pass through DefaultIfEmpty with "---" before
            // escaping, unlike the company name and telephone above.
            string email = $"email," + header.EmailAddress.DefaultIfEmpty(NoValue).ToCsvField() + padding;
            tableItems.Add(email);
            string web = $"Web," + header.CompanyUrl.DefaultIfEmpty(NoValue).ToCsvField() + padding;
            tableItems.Add(web);
            string userId = $"User ID," + header.UserName.DefaultIfEmpty(NoValue).ToCsvField() + padding;
            tableItems.Add(userId);
            string userTel = $"User Tel," + header.UserPhoneNumber.DefaultIfEmpty(NoValue).ToCsvField() + padding;
            tableItems.Add(userTel);
            string notes = $"Notes," + header.Notes.DefaultIfEmpty(NoValue).ToCsvField() + padding;
            tableItems.Add(notes);
            // Header lines are joined with a bare '\n', while Serialize separates the sections
            // with AppendLine.
            sb.AppendJoin('\n', tableItems);
            return sb.ToString();
        }

        public string SerializeRow(DdLogRow row, int hours, int minutes)
        {
            var sb = new StringBuilder();
            var tableItems = new List<string>();

            // The current, unit and line/sonde columns hold values only when the depth reading is
            // Ok, and print "---" otherwise.
            bool locatorInHazardRange = row.DepthStatus == DdLocatorDepthStatus.Ok;
            // The time is converted to UTC first and then shifted by the header offset. For
            // example, 12:00 UTC with (-5, -30) prints 06:30, and the date changes too if the
            // shift crosses midnight.
            DateTime time = row.Time.ToUniversalTime();
            time = time.AddHours(hours);
            time = time.AddMinutes(minutes);
            string offsetTime = time.ToString(@"HH:mm:ss", CultureInfo.InvariantCulture);
            tableItems.Add(offsetTime);
            string date = time.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            tableItems.Add(date);
            string status = row.HealthCheck.GetAttributeOfType<CsvEnumAttribute>().CsvValue;
            tableItems.Add(status);
            string battery = row.BatteryPercentage.ToString(CultureInfo.InvariantCulture);
            tableItems.Add(battery);
            string faultCode = ExportFaultCode(row.FaultCode);
            tableItems.Add(faultCode);
            string hazard = row.HazardState.GetAttributeOfType<CsvEnumAttribute>().CsvValue;
            tableItems.Add(hazard);
            string swing = row.SwingAlert.GetAttributeOfType<CsvEnumAttribute>().CsvValue;
            tableItems.Add(swing);
            string detectionMode = ExportDetectionMode(row.DetectionMode, row.DetectionFrequency);
            tableItems.Add(detectionMode);
            string locatorScale = row.LocatorScale.ToString(CultureInfo.InvariantCulture);
            tableItems.Add(locatorScale);
            string numericScale = row.NumericScaleSsi.ToString(CultureInfo.InvariantCulture);
            tableItems.Add(numericScale);
            // The labels come from the CsvBoolAttribute on the property looked up by name, so the
            // property must keep that exact name and attribute or this line throws.
            var overloadProtection = row.GetType().GetProperty("OverloadProtection").GetCustomAttribute<CsvBoolAttribute>();
            string alarm = row.OverloadProtection ? overloadProtection.True : overloadProtection.False;
            tableItems.Add(alarm);
            string depthValue = ExportDepth(row.DepthStatus, row.Depth);
            tableItems.Add(depthValue);
            string current = locatorInHazardRange ? row.Current.ToString(CultureInfo.InvariantCulture) : NoValue;
            tableItems.Add(current);
            string units = locatorInHazardRange ? row.Unit.GetAttributeOfType<CsvEnumAttribute>().CsvValue : NoValue;
            tableItems.Add(units);
            string detectionType = locatorInHazardRange
                ? row.DetectionType.GetAttributeOfType<CsvEnumAttribute>().CsvValue
                : NoValue;
            tableItems.Add(detectionType);
            // One item carries both coordinates separated by a comma, filling the Latitude and
            // Longitude columns, so the 21 items give 22 fields.
            string latLong = ExportLatLon(row.GpsState, row.LatitudeDegrees, row.LongitudeDegrees);
            tableItems.Add(latLong);
            string gpsSatellitesCount = row.NumberOfGpsSatellites.ToString();
            tableItems.Add(gpsSatellitesCount);
            string pointOfInterestValue = ExportPointOfInterest(row.PointOfInterest);
            tableItems.Add(pointOfInterestValue);
            var triggerRelease = row.GetType().GetProperty("TriggerRelease").GetCustomAttribute<CsvBoolAttribute>();
            string triggerReleaseStatus = row.TriggerRelease ? triggerRelease.True : triggerRelease.False;
            tableItems.Add(triggerReleaseStatus);
            string calibrationTest = row.CalibrationTest.GetAttributeOfType<CsvEnumAttribute>().CsvValue;
            tableItems.Add(calibrationTest);
            string comm = row.BluetoothMode.GetAttributeOfType<CsvEnumAttribute>().CsvValue;
            tableItems.Add(comm);
            sb.AppendJoin(',', tableItems);
            return sb.ToString();
        }

        /// <summary>
        /// A value of 0 means no point and prints "---". Values 1 to 9 print as the digit, so 4
        /// gives "4". Negative values or values above 9, such as 12, give "-X-".
        /// </summary>
        private string ExportPointOfInterest(in sbyte rowPointOfInterest)
        {
            if (rowPointOfInterest == 0)
            {
                return NoValue;
            }

            if (rowPointOfInterest is >= 0 and <= 9)
            {
                return rowPointOfInterest.ToString();
            }

            return X;
        }

        private string ExportLatLon(in DdLocatorGpsState rowGpsState,
            in double rowLatitudeDegrees,
            in double rowLongitudeDegrees)
        {
            // Only an available fix gives coordinates, with eight decimals. NotAvailable gives "---" and
            // any other state gives "-X-", written in both columns.
            if (rowGpsState == DdLocatorGpsState.Available)
            {
                // Each coordinate gets eight fixed decimals with a dot, so 51.5 prints as
                // 51.50000000.
                return $"{rowLatitudeDegrees.ToString("0.00000000", CultureInfo.InvariantCulture)}," +
                       $"{rowLongitudeDegrees.ToString("0.00000000", CultureInfo.InvariantCulture)}";
            }

            string token = rowGpsState == DdLocatorGpsState.NotAvailable ? NoValue : X;
            return $"{token},{token}";
        }

        private string ExportDepth(in DdLocatorDepthStatus rowDepthStatus, in float rowDepth)
        {
            // The depth is printed only when Ok; any other status prints its own CSV label
            // instead of a number.
            if (rowDepthStatus == DdLocatorDepthStatus.Ok)
            {
                // The invariant culture keeps a dot as the decimal mark, so the value stays one
                // CSV field.
                return rowDepth.ToString(CultureInfo.InvariantCulture);
            }

            return rowDepthStatus.GetAttributeOfType<CsvEnumAttribute>().CsvValue;
        }

        /// <summary>
        /// A null or empty code prints "---", and any other code is written unchanged, without CSV
        /// escaping.
        /// </summary>
        private static string ExportFaultCode(in string code)
        {
            string faultCode = NoValue;

            if (!string.IsNullOrEmpty(code))
            {
                faultCode = code;
            }

            return faultCode;
        }

        /// <summary>
        /// Sonde mode prints the label alone; otherwise the mode label and frequency label are
        /// joined.
        /// </summary>
        private string ExportDetectionMode(in DdLocatorDetectionMode mode,
            in DdLocatorFrequency frequency)
        {
            if (mode == DdLocatorDetectionMode.Sonde)
            {
                return mode.GetAttributeOfType<CsvEnumAttribute>().CsvValue;
            }

            string detectionMode = mode.GetAttributeOfType<CsvEnumAttribute>().CsvValue;
            string detectionFrequency = frequency.GetAttributeOfType<CsvEnumAttribute>().CsvValue;

            // In radio mode the "Hz" text is removed from the frequency label before the two
            // labels are joined with no separator.
            if (mode == DdLocatorDetectionMode.Radio)
            {
                detectionFrequency = detectionFrequency.Replace("Hz", "");
            }

            return detectionMode + detectionFrequency;
        }
    }
}
