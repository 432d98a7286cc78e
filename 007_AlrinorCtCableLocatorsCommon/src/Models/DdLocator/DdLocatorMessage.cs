/*
 * Builds and parses DD locator protocol messages. A message renders as comma-separated,
 * zero-padded header fields (length, session, message id, command, sub-command, status), then the
 * payload, a two-hex-digit checksum, and optional STX/ETX framing. Parse reverses this, recomputes
 * the checksum and length from the parsed fields, and throws on a mismatch or an error status.
 * Message ids come from a static counter shared by all instances unless a fixed id is given. Every
 * payload assignment is mirrored into JsonPayLoad.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Alrinor.Ct.CableLocators.Common.Exceptions;
using Alrinor.Ct.CableLocators.Common.Localization;
using Newtonsoft.Json.Linq;

namespace Alrinor.Ct.CableLocators.Common.Models.DdLocator
{
    public class DdLocatorMessage
    {

        /// <summary>
        /// Starting at 998 gives the first generated message id 1: the counter goes to 999, modulo
        /// 999 gives 0, and MessageId adds 1. The ids then wrap so they run from 1 to 999.
        /// </summary>
        private static int _messageId = 998;
        public const char Stx = (char)0x2;
        public const char Etx = (char)0x3;

        /// <summary>
        /// A positive value takes precedence over the shared counter in MessageId.
        /// </summary>
        private readonly int _fixedMessageId;

        private string _payLoad = string.Empty;

        public JObject JsonPayLoad { get; set; } = new JObject();

        public DdLocatorMessage(int fixedMessageId = 0)
        {
            _fixedMessageId = fixedMessageId;
            
            // Zero or a negative id means no fixed id, so the shared counter advances.
            if (fixedMessageId <= 0)
            {
                _messageId = ++_messageId % 999;
            }
        }

        /// <summary>
        /// Creates a command 1 request with a payload in a given session, using a generated id.
        /// </summary>
        public DdLocatorMessage(string payLoad, int sessionId) : this(0)
        {
            CommandId = 1;
            PayLoad = payLoad;
            SessionId = sessionId;
        }

        public int SessionId { get; set; }

        /// <summary>
        /// A generated id is read from the shared counter when accessed, plus 1.
        /// </summary>
        public int MessageId => _fixedMessageId > 0 ? _fixedMessageId : _messageId + 1;

        public int CommandId { get; set; }

        public int SubCommandId { get; set; }

        public DdLocatorStatus Status { get; set; }

        public string PayLoad
        {
            get => _payLoad;
            set
            {
                _payLoad = value;
                // Blank text, or text that fails to parse as a JSON object, leaves JsonPayLoad as
                // an empty object instead of throwing, while PayLoad keeps the raw text.
                try
                {
                    JsonPayLoad = string.IsNullOrWhiteSpace(value) ? new JObject() : JObject.Parse(value);
                }
                catch
                {
                    JsonPayLoad = new JObject();
                }
            }
        }



        /// <summary>
        /// The D formats only set minimum widths, padding with zeros; longer values are written in
        /// full. The trailing comma separates the payload from the checksum appended by
        /// MessageWithChecksum.
        /// </summary>
        public string BaseMessage => $"{MessageLength:D4},{SessionId:D5},{MessageId:D3},{CommandId:D3},{SubCommandId:D3},{(int)Status:D3},{PayLoad},";

        /// <summary>
        /// Sums the character codes of BaseMessage and keeps the low byte: a sum of 2650 (0x0A5A)
        /// gives 0x5A, written as "5A".
        /// </summary>
        public byte Checksum => (byte)(BaseMessage.Sum(c => c) & 0xff);

        public string MessageWithChecksum => $"{BaseMessage}{Checksum:X2}";

        public string FullMessage => $"{Stx}{MessageWithChecksum}{Etx}";

        /// <summary>
        /// 30 is the fixed part of MessageWithChecksum at padded widths: 27 characters of header
        /// fields and commas, the comma after the payload, and two checksum digits. An empty
        /// payload gives 30, written as 0030.
        /// </summary>
        public int MessageLength => 30 + PayLoad.Length;

        /// <summary>
        /// Accepts text with or without framing. A positive expectedMessageId must equal the
        /// received id field.
        /// </summary>
        public static DdLocatorMessage Parse(string stringMessage, int expectedMessageId = 0)
        {
            // Parsing uses the invariant culture and throws FormatException for a non-numeric
            // field.
            int ParseInt(string number) => int.Parse(number, CultureInfo.InvariantCulture);
            
            if (stringMessage.StartsWith(Stx) && stringMessage.EndsWith(Etx))
            {
                 // Framing is removed only when STX starts the text and ETX ends it; otherwise the
                 // text is split as it is.
                 stringMessage = stringMessage.Substring(1, stringMessage.Length - 1 -1);
            }
            
            var valueArray = stringMessage.Split(',');
            // Six header fields, the payload and the checksum make eight; an empty payload still
            // produces an empty field, so valid messages meet this minimum.
            if (valueArray.Length < 8) throw new InvalidDataException(CableLocatorTextStrings.IncompleteDdLocatorMessage);
            // The received id is passed as the fixed id, so the parsed message reports it instead
            // of a generated one.
            var ddLocatorMessage = new DdLocatorMessage(ParseInt(valueArray[2]));
            
            var messageLength = ParseInt(valueArray[0]);
            ddLocatorMessage.SessionId = ParseInt(valueArray[1]);
            
            if (expectedMessageId > 0 && ParseInt(valueArray[2]) != expectedMessageId) 
                throw new InvalidDataException(CableLocatorTextStrings.DdLocatorMessageMismatch);
            
            ddLocatorMessage.CommandId = ParseInt(valueArray[3]);
            ddLocatorMessage.SubCommandId = ParseInt(valueArray[4]);
            ddLocatorMessage.Status = (DdLocatorStatus)ParseInt(valueArray[5]);
            // Fields between the header and the checksum are joined back with commas, since JSON
            // payloads can contain commas; in an eight-field message this is just field 6.
            ddLocatorMessage.PayLoad = string.Join(',', valueArray[6..^1]);

            // The checksum is recomputed from the reformatted fields, including the recomputed
            // length. It matches only when the received text used the same zero padding and a
            // length consistent with the payload.
            if (byte.Parse(valueArray.Last(), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture) != ddLocatorMessage.Checksum) 
                throw new DdLocatorException(DdLocatorStatus.InvalidChecksum);

            // The received length must equal 30 plus the rebuilt payload's length.
            if(messageLength != ddLocatorMessage.MessageLength) 
                throw new DdLocatorException(DdLocatorStatus.BadMessageLength);

            // Only Success, Eof and NoDataAvailable pass; any other status is thrown as a
            // DdLocatorException carrying that status.
            var goodStatusses = new[]
                {DdLocatorStatus.Success, DdLocatorStatus.Eof, DdLocatorStatus.NoDataAvailable};
                
            if(!goodStatusses.Contains(ddLocatorMessage.Status))
                throw new DdLocatorException(ddLocatorMessage.Status);

            return ddLocatorMessage;
        }



    }
}
