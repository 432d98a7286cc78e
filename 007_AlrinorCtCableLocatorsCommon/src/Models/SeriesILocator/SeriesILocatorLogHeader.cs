/*
 * Reads the header line that opens a log session. A regex match of the message goes to
 * SeriesILocatorService.WriteSeriesILocatorProperties, which fills each property that has a
 * Parseable attribute from the group of the same name. IsNewModel does not come from the text;
 * Parse copies it in from its caller after the other fields are set.
 */
using Alrinor.Ct.CableLocators.Common.Attributes;
using Alrinor.Ct.CableLocators.Common.Mvvm;
using Alrinor.Ct.CableLocators.Common.Services.Locators;
using System;

namespace Alrinor.Ct.CableLocators.Common.Models.SeriesILocator
{
    public class SeriesILocatorLogHeader : BindableBase
    {
        private int deviceSessionId;
        private int internalMemoryPageOfLogSessionInLocator;
        private int numberOfRows;
        private DateTime logSessionTime;
        private bool isNewModel;

        /// <summary>
        /// The pattern gives six digits here and nine for NumberOfRows. That is two or three
        /// three-digit groups, which the attribute flag marks for little-endian reading.
        /// </summary>
        [Parseable("DeviceSessionId", ReadAsMultipleLittleEndianThreeDigitDecimalBytes = true)]
        public int DeviceSessionId
        {
            get => deviceSessionId;
            set => SetProperty(ref deviceSessionId, value);
        }

        [Parseable("InternalMemoryPageOfLogSessionInLocator", ReadAsMultipleLittleEndianThreeDigitDecimalBytes = true)]
        public int InternalMemoryPageOfLogSessionInLocator
        {
            get => internalMemoryPageOfLogSessionInLocator;
            set => SetProperty(ref internalMemoryPageOfLogSessionInLocator, value);
        }

        [Parseable("NumberOfRows", ReadAsMultipleLittleEndianThreeDigitDecimalBytes = true)]
        public int NumberOfRows
        {
            get => numberOfRows;
            set => SetProperty(ref numberOfRows, value);
        }

        [Parseable("LogSessionTime")]
        public DateTime LogSessionTime
        {
            get => logSessionTime;
            set => SetProperty(ref logSessionTime, value);
        }

        /// <summary>
        /// Carries no Parseable attribute, so the match never touches it.
        /// </summary>
        public bool IsNewModel
        {
            get => isNewModel;
            set => SetProperty(ref isNewModel, value);
        }

        /// <summary>
        /// The newline after D is part of the pattern, so a header without its line end does not
        /// match.
        /// </summary>
        public static string RegexPattern => @"Head(?<DeviceSessionId>\d{6})I(?<InternalMemoryPageOfLogSessionInLocator>\d{6})S(?<NumberOfRows>\d{9})L(?<LogSessionTime>\d{6})D" + "\n";

        public static SeriesILocatorLogHeader Parse(string message, bool isNewModel)
        {
            var result = SeriesILocatorService.WriteSeriesILocatorProperties<SeriesILocatorLogHeader>(RegexPattern, message);
            result.IsNewModel = isNewModel;

            return result;
        }
    }
}
