/*
 * Wraps a cable locator log session name, checked on construction against an eight-character
 * pattern, together with its record count, and decodes that name into a UTC timestamp on demand.
 * Equality and hashing use only the session name, so the record count never affects comparisons.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Alrinor.Ct.CableLocators.Common.Models.DdLocator
{
    public class DdLocatorLogSessionInfo
    {
        public static readonly Regex SessionNamePattern;

        static DdLocatorLogSessionInfo()
        {
            // The first four characters encode year, month, day and hour, and two digit pairs
            // follow for minute and second, each 00–59.
            var pattern = @"^[A-Za-z][A-La-l][0-4A-Za-z][A-Xa-x]([0-5][0-9]){2}$";
            SessionNamePattern = new Regex(pattern);
        }

        public DdLocatorLogSessionInfo(string sessionName, int numberOfRecords)
        {
            if (!SessionNamePattern.IsMatch(sessionName)) { throw new ArgumentException("Invalid cable locator log session name"); }
            SessionName = sessionName;
            NumberOfRecords = numberOfRecords;
        }

        public string SessionName { get; }

        public int NumberOfRecords { get; }

        public DateTime SessionTime
        {
            get
            {
                var sessionNameUpper = SessionName.ToUpperInvariant();

                int GetNumberFromLetter(int index) => sessionNameUpper[index] - 'A';
                var year = GetNumberFromLetter(0) + 2017;
                var month = GetNumberFromLetter(1) + 1;
                // Digits 0–4 give days 1–5 and letters A–Z give days 6–31; e.g. "CD2K1530" decodes
                // to 2019-04-03 10:15:30 UTC. A day past the month's end, such as B with Z, makes
                // the DateTime constructor throw.
                var day = sessionNameUpper[2] < 'A' ? (sessionNameUpper[2] - '0') + 1 : (sessionNameUpper[2] - 'A') + 6;
                var hour = GetNumberFromLetter(3);
                var minute = int.Parse(sessionNameUpper.Substring(4, 2), CultureInfo.InvariantCulture);
                var second = int.Parse(sessionNameUpper.Substring(6, sessionNameUpper.Length - 6), CultureInfo.InvariantCulture);
                return new DateTime(year, month, day, hour, minute, second, DateTimeKind.Utc);
            }
        }

        public override string ToString() => string.Format("{0}: {1}", SessionName, NumberOfRecords);

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) { return true; }
            // A plain string holding the same session name also counts as equal.
            if (obj is string str) { return SessionName == str; }
            if (obj is DdLocatorLogSessionInfo other) { return SessionName == other.SessionName; }
            return false;
        }

        public override int GetHashCode() => SessionName.GetHashCode();

        public static bool operator ==(DdLocatorLogSessionInfo left, DdLocatorLogSessionInfo right)
        {
            if (ReferenceEquals(left, right)) { return true; }
            // A non-null left defers to Equals, which returns false for a null right.
            if (left is null) { return false; }
            return left.Equals(right);
        }

        public static bool operator !=(DdLocatorLogSessionInfo left, DdLocatorLogSessionInfo right) => !(left == right);
    }
}
