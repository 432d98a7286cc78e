using Alrinor.Ct.CableLocators.Common.Attributes;
using Alrinor.Ct.CableLocators.Common.Mvvm;
using Alrinor.Ct.CableLocators.Common.Services.Locators;

namespace Alrinor.Ct.CableLocators.Common.Models.SeriesILocator
{
    public class SeriesILocatorDeviceInfo : BindableBase
    {
        /// <summary>
        /// Both properties read as empty strings, not null, until they are set.
        /// </summary>
        private string firmwareVersion = string.Empty;
        private string modelName = string.Empty;

        [Parseable("FirmwareVersion")]
        public string FirmwareVersion
        {
            get => firmwareVersion;
            set => SetProperty(ref firmwareVersion, value);
        }

        [Parseable("ModelName")]
        public string ModelName
        {
            get => modelName;
            set => SetProperty(ref modelName, value);
        }

        /// <summary>
        /// The reply to "V": "V", the firmware version, a comma, the model name and a newline, for
        /// example "V1.23,175\n".
        /// </summary>
        public static string RegexPattern => @"V(?<FirmwareVersion>[^,\n]+),(?<ModelName>[^,\n]+)" + "\n";

        public static SeriesILocatorDeviceInfo Parse(string message) => SeriesILocatorService.WriteSeriesILocatorProperties<SeriesILocatorDeviceInfo>(RegexPattern, message);
    }
}
