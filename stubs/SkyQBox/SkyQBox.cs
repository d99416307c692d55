// Stand-in for the set-top box itself (a device, not rebuilt). On 127.0.0.1 only: it answers
// GET /as/system/information over HTTP on port 9006 and takes remote keys on its remote-control
// port, after the handshake that the module's transport expects. Stopping it is the box going away.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace SetTopBox
{
    public class SkyQBox
    {
        private readonly List<TcpClient> _connections = new List<TcpClient>();
        private HttpListener _http;
        private TcpListener _remote;
        private volatile bool _activeStandby;

        public SkyQBox(string modelNumber, string serialNumber, int remotePort, bool activeStandby)
        {
            ModelNumber = modelNumber;
            SerialNumber = serialNumber;
            RemotePort = remotePort;
            _activeStandby = activeStandby;
        }

        public string ModelNumber { get; }

        public string SerialNumber { get; }

        public int RemotePort { get; }

        /// <summary>Also set from outside, as the box's own remote would.</summary>
        public bool ActiveStandby
        {
            get { return _activeStandby; }
            set { _activeStandby = value; }
        }

        /// <summary>Raised for each key packet: its code, and true for down, false for up.</summary>
        public event Action<int, bool> KeyReceived;

        public void Start()
        {
            _http = new HttpListener();
            _http.Prefixes.Add("http://127.0.0.1:9006/");
            _http.Start();
            _remote = new TcpListener(IPAddress.Loopback, RemotePort);
            _remote.Start();
            new Thread(ServeHttp) { IsBackground = true }.Start(_http);
            new Thread(AcceptRemote) { IsBackground = true }.Start(_remote);
        }

        public void Stop()
        {
            _http.Close();
            _remote.Stop();
            lock (_connections)
            {
                foreach (TcpClient connection in _connections)
                    connection.Close();
                _connections.Clear();
            }
        }

        private void ServeHttp(object listener)
        {
            try
            {
                while (true)
                {
                    HttpListenerContext context = ((HttpListener)listener).GetContext();
                    if (context.Request.Url.AbsolutePath == "/as/system/information")
                    {
                        // Only these three fields are sent, while a real box's system information
                        // carries many more.
                        byte[] body = JsonSerializer.SerializeToUtf8Bytes(new { modelNumber = ModelNumber, serialNumber = SerialNumber, activeStandby = ActiveStandby });
                        context.Response.ContentType = "application/json";
                        context.Response.OutputStream.Write(body, 0, body.Length);
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                    }
                    context.Response.Close();
                }
            }
            catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                // stopped
            }
        }

        private void AcceptRemote(object listener)
        {
            try
            {
                while (true)
                {
                    TcpClient connection = ((TcpListener)listener).AcceptTcpClient();
                    lock (_connections)
                        _connections.Add(connection);
                    new Thread(ServeRemote) { IsBackground = true }.Start(connection);
                }
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                // stopped
            }
        }

        private void ServeRemote(object state)
        {
            var connection = (TcpClient)state;
            try
            {
                NetworkStream stream = connection.GetStream();
                stream.Write(Encoding.ASCII.GetBytes("SKY 000.001\n"));
                stream.ReadExactly(new byte[12]);
                stream.Write(new byte[] { 0x01, 0x01 });
                stream.ReadExactly(new byte[1]);
                stream.Write(new byte[4]);
                stream.ReadExactly(new byte[1]);
                stream.Write(new byte[24]);

                var packet = new byte[8];
                while (true)
                {
                    stream.ReadExactly(packet);
                    int code = (packet[6] - 0xE0) * 16 + packet[7];
                    bool down = packet[1] == 0x01;
                    if (code == 0 && down)
                        _activeStandby = !_activeStandby;
                    KeyReceived?.Invoke(code, down);
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                // the connection has gone
            }
            finally
            {
                lock (_connections)
                    _connections.Remove(connection);
                connection.Close();
            }
        }
    }
}
