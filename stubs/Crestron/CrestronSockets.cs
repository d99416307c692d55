// Stand-in for the control processor SDK's socket namespace (Crestron.SimplSharp.CrestronSockets),
// which no registry serves. Only the members the project calls, handing on to System.Net.Sockets.
using System.Net.Sockets;

namespace Crestron.SimplSharp.CrestronSockets
{
    public enum SocketStatus
    {
        SOCKET_STATUS_CONNECTED,
        SOCKET_STATUS_SOCKET_NOT_EXIST
    }

    public enum SocketErrorCodes
    {
        SOCKET_OK,
        SOCKET_ERROR
    }

    /// <summary>A TCP client for one server address and port.</summary>
    public class TCPClient
    {
        private readonly string _address;
        private Socket _socket;

        public TCPClient(string addressToConnectTo, int portNumber, int bufferSize)
        {
            _address = addressToConnectTo;
            PortNumber = portNumber;
            IncomingDataBuffer = new byte[bufferSize];
        }

        /// <summary>The port that the next connect uses.</summary>
        public int PortNumber { get; set; }

        public int SocketSendOrReceiveTimeOutInMs { get; set; }

        public byte[] IncomingDataBuffer { get; private set; }

        /// <summary>Connected only while the peer is still there; a peer that closed drops the socket.</summary>
        public SocketStatus ClientStatus
        {
            get
            {
                if (_socket != null && _socket.Connected && !(_socket.Poll(0, SelectMode.SelectRead) && _socket.Available == 0))
                    return SocketStatus.SOCKET_STATUS_CONNECTED;
                DisconnectFromServer();
                return SocketStatus.SOCKET_STATUS_SOCKET_NOT_EXIST;
            }
        }

        public SocketErrorCodes ConnectToServer()
        {
            DisconnectFromServer();
            try
            {
                _socket = new Socket(SocketType.Stream, ProtocolType.Tcp);
                _socket.SendTimeout = SocketSendOrReceiveTimeOutInMs;
                _socket.ReceiveTimeout = SocketSendOrReceiveTimeOutInMs;
                _socket.Connect(_address, PortNumber);
                return SocketErrorCodes.SOCKET_OK;
            }
            catch (SocketException)
            {
                DisconnectFromServer();
                return SocketErrorCodes.SOCKET_ERROR;
            }
        }

        public SocketErrorCodes DisconnectFromServer()
        {
            if (_socket != null)
                _socket.Close();
            _socket = null;
            return SocketErrorCodes.SOCKET_OK;
        }

        /// <summary>Blocks for data: the byte count, 0 on time-out, negative on error or a closed peer.</summary>
        public int ReceiveData()
        {
            try
            {
                int received = _socket.Receive(IncomingDataBuffer);
                return received > 0 ? received : -1;
            }
            catch (SocketException e) when (e.SocketErrorCode == SocketError.TimedOut || e.SocketErrorCode == SocketError.WouldBlock)
            {
                return 0;
            }
            catch (SocketException)
            {
                return -1;
            }
        }

        public SocketErrorCodes SendData(byte[] dataToSend, int lengthToSend)
        {
            try
            {
                _socket.Send(dataToSend, 0, lengthToSend, SocketFlags.None);
                return SocketErrorCodes.SOCKET_OK;
            }
            catch (SocketException)
            {
                return SocketErrorCodes.SOCKET_ERROR;
            }
        }
    }
}
