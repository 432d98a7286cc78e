using System;
using Alrinor.Ct.CableLocators.Common.Models.MultipleLocators;
using SQLite;

namespace Alrinor.Ct.Common.GalsaTra.Models
{
    /// <summary>
    /// A locator found over Bluetooth; Id 0 means it is not stored yet.
    /// </summary>
    public class DxsDevice
    {
        [PrimaryKey, AutoIncrement]
        public long Id { get; set; }

        public string Name { get; set; }

        public string MacAddress { get; set; }

        public DateTime LastUpdated { get; set; }

        /// <summary>
        /// Follows from the Bluetooth name, so it is not stored.
        /// </summary>
        [Ignore]
        public LocatorType LocatorType => GetLocatorTypeFromBluetoothName(Name);

        /// <summary>
        /// Number of stored log sessions, counted when the device list is shown.
        /// </summary>
        [Ignore]
        public int Logs { get; set; }

        /// <summary>
        /// "DD..." is a DD locator, "SeriesI..." a Series I locator; any other name is not a locator.
        /// </summary>
        public static LocatorType GetLocatorTypeFromBluetoothName(string name)
        {
            if (name?.StartsWith("DD", StringComparison.Ordinal) == true)
            {
                return LocatorType.Dd;
            }

            if (name?.StartsWith("SeriesI", StringComparison.Ordinal) == true)
            {
                return LocatorType.SeriesI;
            }

            return LocatorType.Unknown;
        }
    }
}
