using System;
using Crestron.SimplSharp;
using Crestron.SimplSharp.CrestronSockets;

namespace elvaLor
{
	/// <summary>
	/// This class encapsulates a complete transaction with the Sky Q Box.
	/// </summary>
	internal sealed class SkyTransport
	{
        /// <summary>
        /// Stores the underlying Tcp client.
        /// </summary>
        private TCPClient _socket;

        /// <summary>
		/// Stores the port number that the device is listening on.
		/// </summary>
		private int _port;

        /// <summary>
        /// Stores the IpAddress of the device.
        /// </summary>
        private string _ipAdress;

        /// <summary>
        /// Stores the receiver data buffer for the TCP Client.  This stores incoming data.
        /// </summary>
        private byte[] _incomingData;

        /// <summary>
        /// Stores the number of bytes echoed back during the handshake.
        /// </summary>
        private int _responseCodeAllowance = 12;

        /// <summary>
        /// Stores the receiver data buffer size.
        /// </summary>
        private int _receiverSize = 1024;

        /// <summary>
		/// Stores the timeout on sends and receives.
		/// </summary>
		private int _sendTimeOut = 1000;

        /// <summary>
		/// Indicates whether data was received on the last handshake read.
		/// </summary>
		private bool _receivedData;

		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		internal SkyTransport()
		{
            // The receive buffer is allocated here, but ReceiveSocketData later replaces it with
            // the client's own incoming buffer.
            SetReceived(false);
            _incomingData = new byte[_receiverSize];
		}

        /// <summary>
		/// Retrieves the status of the connection to the device.
		/// </summary>
        internal SocketStatus GetSocketStatus()
        {
            if (_socket == null)
                return SocketStatus.SOCKET_STATUS_SOCKET_NOT_EXIST;

            return _socket.ClientStatus;
        }

        /// <summary>
        /// Sets the port number that the device is listening on.
        /// </summary>
        internal void SetPort(int port)
        {
            _port = port;
            // A client that already exists takes the new port too; the stored IP address stays
            // unchanged.
            if (_socket != null)
                _socket.PortNumber = port;
        }

        internal int GetPort()
        {
            return this._port;
        }

        /// <summary>
        /// Sets the IpAddress and Port of the device.
        /// </summary>
        internal void CreateClient(string ipAddress, int port)
        {
            _ipAdress = ipAddress;
            _port = port;
            try
            {
                // If construction throws, _socket keeps its previous value, possibly null, and the
                // error is only logged.
                _socket = new TCPClient(ipAddress, port, _receiverSize);
                _socket.SocketSendOrReceiveTimeOutInMs = _sendTimeOut;
            }
            catch (Exception ex)
            {
                ErrorLog.Error("Zenvatix.Simpl.SkyQ Transport: Unable to create new client: {0}", ex.Message);
            }         
        }

        /// <summary>
        /// Sets whether data was received from the device.
        /// </summary>
        internal void SetReceived(bool received)
        {
            _receivedData = received;
        }

        internal bool HasReceivedData()
        {
            return _receivedData;
        }

        /// <summary>
        /// attempts to connect to the box and returns true if connected
        /// </summary>
        internal bool EnsureConnected()
        {
            bool connected = false;
            // Resets the handshake echo length so each new connection first echoes 12 bytes.
            _responseCodeAllowance = 12;
            SocketErrorCodes socketOpenResults = SocketErrorCodes.SOCKET_OK;

            try
            {
                // Only a disconnected socket triggers a connect and handshake; an open one returns
                // true right away.
                if (this.GetSocketStatus() != SocketStatus.SOCKET_STATUS_CONNECTED)
                {
                    socketOpenResults = _socket.ConnectToServer();
                    if (socketOpenResults != SocketErrorCodes.SOCKET_OK)
                    {
                        ErrorLog.Warn("Zenvatix.Simpl.SkyQ Transport: Cannot send message. Unable to connect to the box at '{0} on port '{1}'.", _ipAdress, _port);
                        return connected;
                    }
                    //if the socket report a connection created then attempt to do the handshake
                    SkyQSocketAttemptHandshake();

                    // Set even if the handshake logged a timeout or failure, since the handshake
                    // method does not report its outcome.
                    connected = true;
                }
                else
                {
                    connected = true;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Error("Zenvatix.Simpl.SkyQ Transport: Socket failed to connect: {0}", ex.Message);
            }
            return connected;
        }

        /// <summary>
        /// disconnects from the socket
        /// </summary>
        internal SocketErrorCodes Disconnect()
        {
            SocketErrorCodes status;
            try
            {
                // Throws, and is logged and mapped to SOCKET_ERROR, when CreateClient never
                // produced a client.
                status = _socket.DisconnectFromServer();
            }
            catch (Exception ex)
            {
                ErrorLog.Error("Zenvatix.Simpl.SkyQ Transport: Socket failed to disconnect - {0}", ex.Message);
                status = SocketErrorCodes.SOCKET_ERROR;
            }
            return status;
        }

        private int ReceiveSocketData()
        {
            int bytesReceived = _socket.ReceiveData();
            // Points at the client's own buffer, so its contents change on the next receive.
            _incomingData = _socket.IncomingDataBuffer;
            return bytesReceived;
        }

        /// <summary>
        /// Will attempt to send data
        /// </summary>
        internal SocketErrorCodes Send(byte[] data, int dataLength)
        {
            // Errors are returned as codes rather than thrown, and the code is passed straight to
            // the caller.
            return _socket.SendData(data, dataLength);
        }

        /// <summary>
        /// this function checks the box is outputting the correct data for a Sky Q box
        /// </summary>
        private void SkyQSocketAttemptHandshake()
        {
            int socketBytes = 0;
            // Loops until the box sends a reply of 24 bytes or more, or a read returns zero
            // (timeout) or a negative value.
            do
            {
                socketBytes = ReceiveSocketData();
                try
                {
                    this.SetReceived(socketBytes > 0);
                    if (socketBytes == 0)
                    {
                        ErrorLog.Error("Zenvatix.Simpl.SkyQ Transport: Socket timedout during handshake sequence.");
                    }
                    else if (socketBytes < 0)
                    {
                        ErrorLog.Error("Zenvatix.Simpl.SkyQ Transport: Socket failed the connection handshake to the server at '{0}' on port '{1}'", _ipAdress, _port);
                    }
                    else if (socketBytes < 24)
                    {
                        // Echoes back the start of what the box sent: 12 bytes the first time,
                        // then 1 byte on each later short read.
                        this.Send(_incomingData, _responseCodeAllowance);
                        _responseCodeAllowance = 1;
                    }
                    else
                    {
                        break;
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog.Error("Zenvatix.Simpl.SkyQ Transport: Socket failed to send data: {0}", ex.Message);
                }
            }
            while (socketBytes > 0);
        }

		private void LogOutput(string prefix, byte[] buffer, int length)
		{
		}

	}
}
