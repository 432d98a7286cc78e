using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Ct.CableLocators.Common.Contracts.Services.Bluetooth;

namespace Alrinor.Ct.CableLocators.Common.Services.Bluetooth
{
    /// <summary>
    /// A locator protocol on top of a platform link. The link runs ReadLoop on its own thread; the
    /// loop cuts the received bytes into messages and hands them over one at a time: it puts the
    /// message in place, sets MessageReceivedEvent and waits for MessageHandledEvent before it reads
    /// on, so a message nobody waits for yet stays until the next Receive takes it.
    /// </summary>
    public abstract class LocatorBluetoothServiceBase : IBluetoothService
    {
        private readonly IPlatformSpecificBluetoothService link;
        private string receivedMessage;

        protected LocatorBluetoothServiceBase(IPlatformSpecificBluetoothService link)
        {
            this.link = link;
            link.ReadLoopBase = ReadLoop;
        }

        public event EventHandler<bool> OnIsConnectChanged
        {
            add => link.OnIsConnectChanged += value;
            remove => link.OnIsConnectChanged -= value;
        }

        public Stream ReadStream => link.ReadStream;

        public ManualResetEventSlim MessageReceivedEvent => link.MessageReceivedEvent;

        public ManualResetEventSlim MessageHandledEvent => link.MessageHandledEvent;

        public bool IsConnected => link.IsConnected;

        public bool IsOpen => link.IsOpen;

        public void CloseSocket() => link.CloseSocket();

        public Task Send(byte[] data) => link.Send(data);

        public virtual Task OpenPort(IConnectionParameters parameters, CancellationToken token) => link.OpenPort(parameters, token);

        /// <summary>
        /// Closes the link; OpenPort opens it again.
        /// </summary>
        public void Dispose() => link.Dispose();

        /// <summary>
        /// Adds a received character to the message being read and tells whether it ends the
        /// message.
        /// </summary>
        protected abstract bool Append(StringBuilder message, char received);

        /// <summary>
        /// Takes the next received message, waiting up to the timeout for it.
        /// </summary>
        protected string Receive(int timeoutMilliseconds, CancellationToken token)
        {
            if (!MessageReceivedEvent.Wait(timeoutMilliseconds, token))
                throw new TimeoutException();

            var message = receivedMessage;
            MessageReceivedEvent.Reset();
            MessageHandledEvent.Set();
            return message;
        }

        /// <summary>
        /// Takes received messages until one is accepted, waiting up to the timeout in all; the
        /// others are dropped.
        /// </summary>
        protected Task<string> Receive(Func<string, bool> accept, int timeoutMilliseconds) => Task.Run(() =>
        {
            var deadline = Environment.TickCount64 + timeoutMilliseconds;
            while (true)
            {
                var message = Receive((int)Math.Max(0, deadline - Environment.TickCount64), CancellationToken.None);
                if (accept(message))
                    return message;
            }
        });

        private void ReadLoop()
        {
            var stream = ReadStream;
            var buffer = new byte[1024];
            var message = new StringBuilder();
            try
            {
                int count;
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    for (var i = 0; i < count; i++)
                    {
                        // Latin-1: each byte is the char with the same code.
                        if (!Append(message, (char)buffer[i]))
                            continue;

                        Deliver(message.ToString());
                        message.Clear();
                    }
                }
            }
            catch (Exception ex) when (ex is IOException or ObjectDisposedException)
            {
                // The link was closed.
            }
        }

        private void Deliver(string message)
        {
            MessageHandledEvent.Reset();
            receivedMessage = message;
            MessageReceivedEvent.Set();

            while (!MessageHandledEvent.Wait(100))
            {
                if (!IsOpen)
                    throw new ObjectDisposedException(nameof(ReadStream));
            }
        }
    }
}
