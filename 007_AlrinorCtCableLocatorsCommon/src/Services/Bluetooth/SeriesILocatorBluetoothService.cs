using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Ct.CableLocators.Common.Contracts.Services.Bluetooth;
using Alrinor.Ct.CableLocators.Common.Contracts.Services.Locators;
using Alrinor.Ct.CableLocators.Common.Models.SeriesILocator;

namespace Alrinor.Ct.CableLocators.Common.Services.Bluetooth
{
    /// <summary>
    /// The Series I locator link: text requests, reply lines ending in a newline.
    /// </summary>
    public class SeriesILocatorBluetoothService : LocatorBluetoothServiceBase, ISeriesICommunicationService
    {
        public SeriesILocatorBluetoothService(IPlatformSpecificBluetoothService link) : base(link)
        {
        }

        public SeriesILocatorDeviceInfo SeriesILocatorDeviceInfo { get; private set; }

        /// <summary>
        /// Asks the device info ("V") once the link is open, since the workflow stores the firmware
        /// and model with each header.
        /// </summary>
        public override async Task OpenPort(IConnectionParameters parameters, CancellationToken token)
        {
            await base.OpenPort(parameters, token).ConfigureAwait(false);
            SeriesILocatorDeviceInfo = SeriesILocatorDeviceInfo.Parse(
                await SendAndWait("V\n", SeriesILocatorDeviceInfo.RegexPattern).ConfigureAwait(false));
        }

        /// <summary>
        /// Returns the matched text only: lines that do not match are dropped, and what the pattern
        /// leaves out (such as the newline of "File...E") is not returned, since the model checks
        /// read the length of the reply.
        /// </summary>
        public async Task<string> SendAndWait(string message, string expectedPattern, int timeoutMilliseconds = 5000)
        {
            await SendWithoutWaiting(message).ConfigureAwait(false);

            var reply = await Receive(line => Regex.IsMatch(line, expectedPattern), timeoutMilliseconds).ConfigureAwait(false);
            return Regex.Match(reply, expectedPattern).Value;
        }

        public Task SendWithoutWaiting(string message) => Send(Encoding.Latin1.GetBytes(message));

        /// <summary>
        /// Reads the row lines of the session the caller asked for; the timeout runs per row.
        /// </summary>
        public Task<IEnumerable<SeriesILocatorLogRow>> GetLogRows(int numberOfRows, CancellationToken token,
            Action<int, int> progressCallback = null, int timeoutMilliseconds = 5000)
        {
            return Task.Run(() =>
            {
                var rows = new List<SeriesILocatorLogRow>(numberOfRows);
                for (var i = 1; i <= numberOfRows; i++)
                {
                    rows.Add(SeriesILocatorLogRow.Parse(Receive(timeoutMilliseconds, token)));
                    progressCallback?.Invoke(i, numberOfRows);
                }

                return (IEnumerable<SeriesILocatorLogRow>)rows;
            }, token);
        }

        protected override bool Append(StringBuilder message, char received)
        {
            message.Append(received);
            return received == '\n';
        }
    }
}
