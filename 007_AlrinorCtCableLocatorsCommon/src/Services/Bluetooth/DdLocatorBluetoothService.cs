using System.Globalization;
using System.Text;
using System.Threading.Tasks;
using Alrinor.Ct.CableLocators.Common.Contracts.Services.Bluetooth;
using Alrinor.Ct.CableLocators.Common.Contracts.Services.Locators;
using Alrinor.Ct.CableLocators.Common.Models.DdLocator;

namespace Alrinor.Ct.CableLocators.Common.Services.Bluetooth
{
    /// <summary>
    /// The DD locator link: STX ... ETX frames, each reply matched to its request by message id.
    /// </summary>
    public class DdLocatorBluetoothService : LocatorBluetoothServiceBase, IDdLocatorCommunicationService
    {
        public DdLocatorBluetoothService(IPlatformSpecificBluetoothService link) : base(link)
        {
        }

        /// <summary>
        /// A null request sends nothing and takes the next frame the locator sends on its own, such
        /// as the handle release in auto sync. Frames with another message id are replies that came
        /// after their request timed out, and are dropped.
        /// </summary>
        public async Task<DdLocatorMessage> SendAndWait(DdLocatorMessage request, int timeoutMilliseconds = 5000)
        {
            if (request == null)
                return DdLocatorMessage.Parse(await Receive(_ => true, timeoutMilliseconds).ConfigureAwait(false));

            var messageId = request.MessageId;
            await Send(Encoding.Latin1.GetBytes(request.FullMessage)).ConfigureAwait(false);

            var reply = await Receive(frame =>
            {
                var fields = frame.Split(',');
                return fields.Length > 2 && int.TryParse(fields[2], NumberStyles.None, CultureInfo.InvariantCulture, out var id) && id == messageId;
            }, timeoutMilliseconds).ConfigureAwait(false);
            return DdLocatorMessage.Parse(reply, messageId);
        }

        protected override bool Append(StringBuilder message, char received)
        {
            if (received == DdLocatorMessage.Stx)
                message.Clear();

            message.Append(received);
            return received == DdLocatorMessage.Etx && message[0] == DdLocatorMessage.Stx;
        }
    }
}
