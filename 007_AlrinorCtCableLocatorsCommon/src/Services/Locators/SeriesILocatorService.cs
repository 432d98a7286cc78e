using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Ct.CableLocators.Common.Attributes;
using Alrinor.Ct.CableLocators.Common.Contracts.Services.Locators;
using Alrinor.Ct.CableLocators.Common.Models.SeriesILocator;

namespace Alrinor.Ct.CableLocators.Common.Services.Locators
{
    /// <summary>
    /// Talks to a Series I locator through text requests, each ending in a newline: "X" leaves log
    /// mode, "U" asks the user info, "F" the log session info, "H" with a session id a header and
    /// "R" with a session id the rows of that session. Ids have 3 digits, 4 on the new model.
    /// </summary>
    public class SeriesILocatorService : ISeriesILocatorService
    {
        private readonly ISeriesICommunicationService commService;

        public SeriesILocatorService(ISeriesICommunicationService commService)
        {
            this.commService = commService;
        }

        public SeriesILocatorDeviceInfo SeriesILocatorDeviceInfo => commService.SeriesILocatorDeviceInfo;

        public async Task ExitLogMode()
        {
            // The device does not answer this one.
            await commService.SendWithoutWaiting("X\n").ConfigureAwait(false);
        }

        public async Task<SeriesILocatorUserInfo> GetUserInfo()
        {
            var reply = await commService.SendAndWait("U\n", SeriesILocatorUserInfo.RegexPattern).ConfigureAwait(false);
            return SeriesILocatorUserInfo.Parse(reply);
        }

        public async Task<SeriesILocatorLogSessionInfo> GetLogSessionInfo()
        {
            var reply = await commService.SendAndWait("F\n", SeriesILocatorLogSessionInfo.RegexPattern).ConfigureAwait(false);
            return SeriesILocatorLogSessionInfo.Parse(reply);
        }

        public async Task<IEnumerable<SeriesILocatorLogHeader>> GetLogHeaders(CancellationToken token, SeriesILocatorLogSessionInfo logSessionInfo, DateTime fromDate, DateTime toDate, Action<int, int> progressCallback = null)
        {
            var sessionIds = logSessionInfo.SessionIds.ToArray();
            var result = new List<SeriesILocatorLogHeader>();

            // The header holds only the day of the session, so whole local days are compared.
            var fromDay = fromDate.ToLocalTime().Date;
            var toDay = toDate.ToLocalTime().Date;

            for (var i = 0; i < sessionIds.Length; i++)
            {
                token.ThrowIfCancellationRequested();
                progressCallback?.Invoke(i + 1, sessionIds.Length);

                var reply = await commService.SendAndWait($"H{FormatSessionId(sessionIds[i], logSessionInfo.IsNewModel)}\n",
                    SeriesILocatorLogHeader.RegexPattern).ConfigureAwait(false);
                var header = SeriesILocatorLogHeader.Parse(reply, logSessionInfo.IsNewModel);

                var day = header.LogSessionTime.ToLocalTime().Date;
                if (day >= fromDay && day <= toDay)
                    result.Add(header);
            }

            return result;
        }

        public async Task<IEnumerable<SeriesILocatorLogRow>> GetLogRows(SeriesILocatorLogHeader logHeader, CancellationToken token, Action<int, int> progressCallback = null)
        {
            token.ThrowIfCancellationRequested();
            await commService.SendWithoutWaiting($"R{FormatSessionId(logHeader.DeviceSessionId, logHeader.IsNewModel)}\n").ConfigureAwait(false);

            return await commService.GetLogRows(logHeader.NumberOfRows, token, progressCallback).ConfigureAwait(false);
        }

        private static string FormatSessionId(int sessionId, bool isNewModel) =>
            sessionId.ToString(isNewModel ? "D4" : "D3", CultureInfo.InvariantCulture);

        /// <summary>
        /// The date/time pattern of a DateTime property from its Parseable attribute.
        /// </summary>
        public static string GetDateTimeRegexPattern<T>(string propertyName) =>
            typeof(T).GetProperty(propertyName).GetCustomAttribute<ParseableAttribute>().GenerateDateTimeRegexPattern();

        /// <summary>
        /// Matches the message against the pattern and writes each Parseable property from the group
        /// of its PropertyName. Groups that did not take part in the match leave their property
        /// as it is. Times on the device clock are read as local time and returned in UTC.
        /// </summary>
        public static T WriteSeriesILocatorProperties<T>(string regexPattern, string message) where T : new()
        {
            var match = Regex.Match(message ?? string.Empty, regexPattern);
            if (!match.Success)
                throw new InvalidDataException($"The cable locator reply is not a valid {typeof(T).Name}");

            var result = new T();

            foreach (var property in typeof(T).GetProperties())
            {
                var parseable = property.GetCustomAttribute<ParseableAttribute>();
                if (parseable == null)
                    continue;

                if (property.PropertyType == typeof(DateTime))
                {
                    var time = ReadDateTime(match, parseable);
                    if (time.HasValue)
                        property.SetValue(result, time.Value);
                    continue;
                }

                var group = match.Groups[parseable.PropertyName];
                if (group.Success)
                    property.SetValue(result, ConvertValue(group.Value, property.PropertyType, parseable));
            }

            return result;
        }

        private static DateTime? ReadDateTime(Match match, ParseableAttribute parseable)
        {
            DateTime local;
            if (parseable.DatePrefix != null && parseable.TimePrefix != null)
            {
                if (!match.Groups[ParseableAttribute.Day].Success)
                    return null;

                int Read(string name) => match.Groups[name].Success
                    ? int.Parse(match.Groups[name].Value, CultureInfo.InvariantCulture)
                    : 0;

                local = new DateTime(2000 + Read(ParseableAttribute.Year), Read(ParseableAttribute.Month), Read(ParseableAttribute.Day),
                    Read(ParseableAttribute.Hour), Read(ParseableAttribute.Minute), Read(ParseableAttribute.Second), DateTimeKind.Local);
            }
            else
            {
                // A plain six-digit date: ddMMyy.
                var group = match.Groups[parseable.PropertyName];
                if (!group.Success)
                    return null;

                local = DateTime.SpecifyKind(DateTime.ParseExact(group.Value, "ddMMyy", CultureInfo.InvariantCulture), DateTimeKind.Local);
            }

            return local.ToUniversalTime();
        }

        private static object ConvertValue(string value, Type type, ParseableAttribute parseable)
        {
            var nullableType = Nullable.GetUnderlyingType(type);
            if (nullableType != null)
            {
                // A value that is not a number, such as "---", is no value.
                return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var number)
                    ? Convert.ChangeType(number, nullableType, CultureInfo.InvariantCulture)
                    : null;
            }

            if (type == typeof(string))
                return parseable.TrimEnd ? value.TrimEnd() : value;

            if (type == typeof(bool))
                return value == "1";

            if (type.IsEnum)
                return ConvertEnum(value, type);

            if (type == typeof(double))
                return parseable.ReadAsNmeaDegrees
                    ? ReadNmeaDegrees(value)
                    : double.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);

            var integer = parseable.ReadAsMultipleLittleEndianThreeDigitDecimalBytes
                ? ReadLittleEndianThreeDigitDecimalBytes(value)
                : long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
            return Convert.ChangeType(integer, type, CultureInfo.InvariantCulture);
        }

        private static object ConvertEnum(string value, Type type)
        {
            if (type.GetCustomAttribute<ParsingTypeAttribute>()?.ParsingType == ParsingType.Text)
            {
                var field = type.GetFields(BindingFlags.Public | BindingFlags.Static)
                    .FirstOrDefault(f => (f.GetCustomAttribute<ParseAsAttribute>()?.ParseAs ?? f.Name) == value)
                    ?? throw new InvalidDataException($"'{value}' is not a valid {type.Name}");
                return field.GetValue(null);
            }

            return Enum.ToObject(type, long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Groups of three decimal digits, each one byte, least significant first: "012001" is
        /// 12 + 1 * 256 = 268.
        /// </summary>
        private static long ReadLittleEndianThreeDigitDecimalBytes(string value)
        {
            long result = 0;
            for (var i = value.Length - 3; i >= 0; i -= 3)
                result = result * 256 + int.Parse(value.Substring(i, 3), CultureInfo.InvariantCulture);
            return result;
        }

        /// <summary>
        /// Signed degrees and decimal minutes run together: "+5130.1234" is 51 degrees 30.1234
        /// minutes, "-00007.2000" is -0.12 degrees.
        /// </summary>
        private static double ReadNmeaDegrees(string value)
        {
            var sign = value.StartsWith('-') ? -1 : 1;
            var number = double.Parse(value.TrimStart('+', '-'), NumberStyles.Float, CultureInfo.InvariantCulture);
            var degrees = Math.Floor(number / 100);
            return sign * (degrees + (number - degrees * 100) / 60);
        }
    }
}
