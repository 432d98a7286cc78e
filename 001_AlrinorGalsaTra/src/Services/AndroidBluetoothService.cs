/*
 * Opens an RFCOMM connection to a Bluetooth device by MAC address, runs the caller's ReadLoopBase
 * on a background thread, and writes outgoing bytes to the socket. OpenPort connects, resets both
 * signalling events, publishes the stream and socket, then starts the reader. The socket field
 * marks the open state. CloseSocket clears it atomically, so any of the reader, a caller or
 * Dispose can end the link and OnIsConnectChanged(false) is raised once.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.Bluetooth;
using Java.Util;
using Alrinor.Ct.CableLocators.Common.Contracts.Services.Bluetooth;

namespace Alrinor.GalsaTra.Services
{
    /// <summary>
    /// The Android side of a locator link: an RFCOMM socket to the device with the given address,
    /// read by ReadLoopBase on its own thread. After Dispose, OpenPort connects again.
    /// </summary>
    public class AndroidBluetoothService : IPlatformSpecificBluetoothService
    {
        // The serial port profile that the locators offer.
        private static readonly UUID SerialPortProfile = UUID.FromString("00001101-0000-1000-8000-00805F9B34FB");

        /// <summary>
        /// Null whenever no link is open; OpenPort sets it and CloseSocket clears it.
        /// </summary>
        private BluetoothSocket socket;
        private Thread readThread;

        public event EventHandler<bool> OnIsConnectChanged;

        public ThreadStart ReadLoopBase { get; set; }

        public Stream ReadStream { get; private set; }

        public ManualResetEventSlim MessageReceivedEvent { get; } = new ManualResetEventSlim();

        public ManualResetEventSlim MessageHandledEvent { get; } = new ManualResetEventSlim();

        /// <summary>
        /// IsOpen means a socket is held; IsConnected also needs that socket to report itself
        /// connected.
        /// </summary>
        public bool IsConnected => socket?.IsConnected ?? false;

        public bool IsOpen => socket != null;

        public async Task OpenPort(IConnectionParameters parameters, CancellationToken token)
        {
            // A second OpenPort while a socket is held keeps the existing link.
            if (IsOpen)
                return;

            var adapter = BluetoothAdapter.DefaultAdapter;
            // Discovery slows a connection down.
            adapter.CancelDiscovery();
            var newSocket = adapter.GetRemoteDevice(((AndroidBluetoothConnectionParameters)parameters).MacAddress)
                .CreateRfcommSocketToServiceRecord(SerialPortProfile);
            // Cancelling the token closes the socket, which makes the pending ConnectAsync fail
            // instead of waiting.
            using (token.Register(newSocket.Close))
            {
                try
                {
                    await newSocket.ConnectAsync().ConfigureAwait(false);
                }
                catch
                {
                    newSocket.Close();
                    // A failure caused by cancellation surfaces as OperationCanceledException; any
                    // other failure is rethrown unchanged.
                    token.ThrowIfCancellationRequested();
                    throw;
                }
            }

            // Signals left from an earlier connection are cleared before the new reader starts.
            MessageReceivedEvent.Reset();
            MessageHandledEvent.Reset();
            ReadStream = newSocket.InputStream;
            // The stream and socket are set before the thread starts, so ReadLoopBase finds them
            // ready.
            socket = newSocket;
            readThread = new Thread(ReadLoop) { IsBackground = true };
            readThread.Start();
            OnIsConnectChanged?.Invoke(this, true);
        }

        private void ReadLoop()
        {
            try
            {
                ReadLoopBase?.Invoke();
            }
            finally
            {
                // The loop ends when the locator goes away, or after CloseSocket.
                CloseSocket();
            }
        }

        public async Task Send(byte[] data)
        {
            var stream = socket?.OutputStream ?? throw new IOException();
            await stream.WriteAsync(data, 0, data.Length).ConfigureAwait(false);
            await stream.FlushAsync().ConfigureAwait(false);
        }

        public void CloseSocket()
        {
            // Only the caller that takes the non-null socket closes it, even if the reader's
            // finally and Dispose race.
            var closing = Interlocked.Exchange(ref socket, null);
            if (closing == null)
                return;

            closing.Close();
            OnIsConnectChanged?.Invoke(this, false);
        }

        public void Dispose()
        {
            CloseSocket();
            // Joining from the read thread itself, for example from a handler it raised, would
            // wait forever.
            if (readThread != null && readThread != Thread.CurrentThread)
                readThread.Join();
            readThread = null;
        }
    }
}
