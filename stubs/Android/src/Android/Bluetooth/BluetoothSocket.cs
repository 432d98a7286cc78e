// Stand-in for the Android platform (Android.Bluetooth.BluetoothSocket): an RFCOMM socket, here a TCP connection to the device's 127.0.0.1 port.
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Android.Bluetooth
{
    public sealed partial class BluetoothSocket : Java.Lang.Object
    {
        readonly TcpClient m_client = new TcpClient();
        bool m_connected;
        bool m_closed;

        internal BluetoothSocket(BluetoothDevice device) { RemoteDevice = device; }

        public BluetoothDevice RemoteDevice { get; }

        /// <summary>True from Connect until Close, as on Android (a vanished peer shows as end of stream).</summary>
        public bool IsConnected => m_connected && !m_closed;

        public Stream InputStream => m_connected ? m_client.GetStream() : null;

        public Stream OutputStream => m_connected ? m_client.GetStream() : null;

        public void Connect()
        {
            try
            {
                if (BluetoothAdapter.DefaultAdapter?.IsEnabled != true || RemoteDevice.Port == 0)
                    throw new SocketException((int)SocketError.HostNotFound);
                m_client.Connect(IPAddress.Loopback, RemoteDevice.Port);
                m_connected = true;
            }
            catch (System.Exception e) when (e is SocketException || e is System.ObjectDisposedException)
            {
                throw new Java.IO.IOException("read failed, socket might closed or timeout, read ret: -1");
            }
        }

        public Task ConnectAsync() => Task.Run(Connect);

        public void Close()
        {
            m_closed = true;
            m_client.Dispose();
        }
    }
}
