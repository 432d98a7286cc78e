/*
 * Parses the reply that describes which log sessions a locator holds, and turns it into the
 * session ids to fetch. Callers can set the three counts but not read them. They only feed
 * SessionIds, which yields an optional run from FirstLogReportedFromDevice to SpillOverLog and
 * then 1 to LastLog.
 */
using Alrinor.Ct.CableLocators.Common.Attributes;
using Alrinor.Ct.CableLocators.Common.Mvvm;
using Alrinor.Ct.CableLocators.Common.Services.Locators;
using System.Collections.Generic;
using System.IO;

namespace Alrinor.Ct.CableLocators.Common.Models.SeriesILocator
{
    public class SeriesILocatorLogSessionInfo : BindableBase
    {
        private int lastLog;
        private int firstLogReportedFromDevice;
        private int spillOverLog;
        private bool isNewModel;

        [Parseable("LastLog")]
        public int LastLog
        {
            private get => lastLog;
            set => SetProperty(ref lastLog, value);
        }
        [Parseable("FirstLogReportedFromDevice")]
        public int FirstLogReportedFromDevice
        {
            private get => firstLogReportedFromDevice;
            set => SetProperty(ref firstLogReportedFromDevice, value);
        }
        [Parseable("SpillOverLog")]
        public int SpillOverLog
        {
            private get => spillOverLog;
            set => SetProperty(ref spillOverLog, value);
        }

        public bool IsNewModel
        {
            get => isNewModel;
            private set => SetProperty(ref isNewModel, value);
        }
        /// <summary>
        /// An iterator body, so the range check throws only when enumeration starts. For First 5,
        /// SpillOver 8 and LastLog 3 it yields 5, 6, 7, 8, 1, 2, 3. With First 0 the first run is
        /// skipped.
        /// </summary>
        public IEnumerable<int> SessionIds
        {
            get
            {
                if (SpillOverLog < FirstLogReportedFromDevice)
                {
                    throw new InvalidDataException($"{nameof(SpillOverLog)} must be greater or equal to {nameof(FirstLogReportedFromDevice)} in {nameof(SeriesILocatorLogSessionInfo)}");
                }
                if (FirstLogReportedFromDevice != 0)
                {
                    for (var i = FirstLogReportedFromDevice; i <= SpillOverLog; i++)
                        yield return i;
                }
                for (var i = 1; i <= LastLog; i++)
                    yield return i;
            }
        }

        /// <summary>
        /// The two middle groups share no separator, so the greedy first group takes four digits
        /// whenever three or four still remain; for example, seven digits split 4+3.
        /// </summary>
        public static string RegexPattern => @"File(?<LastLog>\d{3,4})I(?<FirstLogReportedFromDevice>\d{3,4})(?<SpillOverLog>\d{3,4})E";

        public static SeriesILocatorLogSessionInfo Parse(string message)
        {
            var result = SeriesILocatorService.WriteSeriesILocatorProperties<SeriesILocatorLogSessionInfo>(RegexPattern, message);
            // With every field three digits the matched form is 15 characters long, so a longer
            // message is taken as the new model.
            result.IsNewModel = message.Length > 15;
            return result;
        }
    }

}
