using Alrinor.Ct.CableLocators.Common.Attributes;
using Alrinor.Ct.CableLocators.Common.Mvvm;
using Alrinor.Ct.CableLocators.Common.Services.Locators;

namespace Alrinor.Ct.CableLocators.Common.Models.SeriesILocator
{
    public class SeriesILocatorUserInfo : BindableBase
    {
        /// <summary>
        /// The device name runs from "i" to an "m", the user name from there to a "p", and the
        /// phone number allows digits, "+" and "?" up to a space. The device name ends at the first
        /// "m", so a user name may hold an "m"; the user name runs to the last "p" before the number.
        /// </summary>
        public static readonly string RegexPattern = @"i(?<DeviceName>.+?)m(?<UserName>.+)p(?<PhoneNumber>[\+0-9\?]+) ";

        [Parseable("DeviceName", TrimEnd = true)]
        public string DeviceName
        {
            get => deviceName;
            set => SetProperty(ref deviceName, value);
        }

        [Parseable("UserName", TrimEnd = true)]
        public string UserName
        {
            get => userName;
            set => SetProperty(ref userName, value);
        }

        [Parseable("PhoneNumber", TrimEnd = true)]
        public string PhoneNumber
        {
            get => phoneNumber;
            set => SetProperty(ref phoneNumber, value);
        }


        public static SeriesILocatorUserInfo Parse(string message) => SeriesILocatorService.WriteSeriesILocatorProperties<SeriesILocatorUserInfo>(RegexPattern, message);

        /// <summary>
        /// Start as empty strings so the properties are never null before parsing.
        /// </summary>
        private string deviceName = string.Empty;
        private string userName = string.Empty;
        private string phoneNumber = string.Empty;
    }
}
