using System;
using Crestron.SimplSharp;
using Crestron.SimplSharp.CrestronSockets;

namespace elvaLor
{
	/// <summary>
	/// Holds all of the command codes used by the Sky Q Delivery
	/// </summary>
	internal enum RemoteKey
	{
		POWER = 0,
		SELECT = 1,
		/// <summary>
		/// Several names share one code, so converting a code back to its name gives only one of
		/// them.
		/// </summary>
		BACKUP = 2, DISMISS = 2,
		CHANNEL_UP = 6,
		CHANNEL_DOWN = 7,
		INTERACTIVE = 8, SIDEBAR = 8,
		HELP = 9,
		SERVICES = 10, SEARCH = 10,
		TVGUIDE = 11, HOME = 11,
		INFO = 14,
		TEXT = 15,
		UP = 16,
		DOWN = 17,
		LEFT = 18,
		RIGHT = 19,
		RED = 32,
		GREEN = 33,
		YELLOW = 34,
		BLUE = 35,
		KEY_0 = 48, KEY_1 = 49, KEY_2 = 50, KEY_3 = 51, KEY_4 = 52, KEY_5 = 53, KEY_6 = 54,
		KEY_7 = 55, KEY_8 = 56, KEY_9 = 57,
		PLAY = 64, PAUSE = 65, STOP = 66, RECORD = 67,
		FWWD = 69, REWIND = 71,
		BOXOFFICE = 240,
		SKY = 241,
		/// <summary>
		/// Not a key sent to the box: SendKey treats it as a signal to cancel the auto-repeat
		/// timer.
		/// </summary>
		STOP_REPEAT = 256
    };

	/// <summary>
	/// This class encapsualtes the Sky Q Remote Key Command.
	/// </summary>
	internal sealed class SkyProtocol
	{
        /// <summary>
		/// Stores the protocol used to communicate to the device.
		/// </summary>
        private SkyTransport _transport;

        /// <summary>
		/// Stores the repeat Command interval
		/// </summary>
        private long _delayCommand = 250;

        /// <summary>
        /// Stores the time on which to start repeat command
        /// </summary>
        private long _delayStart = 250;

        private CTimer _repeatCommandTimer;

		/// <summary>
		/// Constructs a new instance.
		/// </summary>
        internal SkyProtocol(SkyTransport transport, ushort delayStart, ushort delayCommand)
		{
            _transport = transport;
            SetTimerValues(delayStart, delayCommand);
		}

        private CTimer RepeatCommandTimer
        {
            get { return _repeatCommandTimer; }
        }

        private void SetCommandTimer(CTimer repeatCommandTimer)
        {
            _repeatCommandTimer = repeatCommandTimer;
        }

        private void SetTimerValues(ushort delayStart, ushort delayCommand)
        {
            // Values of 250 ms or less are ignored and the 250 ms default is kept, so repeats
            // never come faster than that.
            if (delayStart > 250)
                _delayStart = delayStart;
            if (delayCommand > 250)
                _delayCommand = delayCommand;
        }

        private void StopRepeatTimer()
        {
            if (RepeatCommandTimer != null)
            {
                RepeatCommandTimer.Stop();
                RepeatCommandTimer.Dispose();
                // Clearing the reference matters: SendKey starts a new repeat only while this is
                // null.
                SetCommandTimer(null);
            }         
        }

        /// <summary>
		/// Builds a command packet and outputs converted contents to the socket.
		/// </summary>
		internal void SendKey(RemoteKey keyCommand)
		{
            if (keyCommand == RemoteKey.STOP_REPEAT)
            {
                StopRepeatTimer();
                return;
            }

            // While one repeatable key is already repeating, another repeatable key is sent once
            // and does not replace the running timer; only STOP_REPEAT ends it.
            if (IsCommandRepeatable(keyCommand) && RepeatCommandTimer == null)
            {
                SendDataToPackage(BuildCommandPacket((int)keyCommand)); // Sends one command first then repetitively, arrow keys only 
                // After the immediate send, the timer resends the key after _delayStart ms and
                // then every _delayCommand ms until STOP_REPEAT.
                SetCommandTimer(new CTimer(new CTimerCallbackFunction(OnRepeatCommand), keyCommand, _delayStart, _delayCommand));
            }
            else
            {
                SendDataToPackage(BuildCommandPacket((int)keyCommand)); //Non repeatable arrow keys included in this list
            }
		}

        /// <summary>
        /// Runs on the timer thread; exceptions are caught here because nothing else would catch
        /// them.
        /// </summary>
        private void OnRepeatCommand(object obj) 
        {
            try
            {
                // The state object is the boxed RemoteKey passed when the timer was created.
                SendDataToPackage(BuildCommandPacket((int)obj));
            }
            catch (Exception ex)
            {
                ErrorLog.Error("Zenvatix.Simpl.SkyQ Protocol: Error sending command: {0}", ex.Message);
            }
        }

        /// <summary>
		/// Sends data from a repeated command to the internal socket
		/// </summary>
		private void SendDataToPackage(byte[] packet)
		{
            // Make sure we are connected
            if (_transport.GetSocketStatus() != SocketStatus.SOCKET_STATUS_CONNECTED)
               if (!_transport.EnsureConnected())
                   return;

            try
            {
                // Send command
                _transport.Send(packet, packet.Length);
                // Each key goes out twice: first with byte 1 set to 0x01, then again with it set
                // to 0x00.
                packet[1] = 0x00;
                _transport.Send(packet, packet.Length);
            }
            catch (Exception ex)
            {
                ErrorLog.Warn("Zenvatix.Simpl.SkyQ Protocol: Socket failed to send data: {0}", ex.Message);
            }
        }

		/// <summary>
		/// Builds the command packet containing the command and returns it
		/// </summary>
		private byte[] BuildCommandPacket(int keyCommand)
		{
			// The key code is split into high and low nibble-sized parts, e.g. CHANNEL_UP (6)
			// gives 0xE0 and 6, and BOXOFFICE (240) gives 0xEF and 0.
			byte commandVal = (byte)(MAGIC_NUMBER + (keyCommand / 16));
			byte secondPart = (byte)(keyCommand % 16);

            // Byte 1 starts at 0x01; SendDataToPackage changes it to 0x00 for the second send of
            // the same array.
            return new byte[8] { 0x04, 0x01, 0x00, 0x00, 0x00, 0x00, commandVal, secondPart };
		}

		/// <summary>
		/// Verifies if a commands is repeatable
		/// </summary>
        private bool IsCommandRepeatable(RemoteKey keyCommand)
		{
			switch (keyCommand)
			{
                case RemoteKey.CHANNEL_UP:
                case RemoteKey.CHANNEL_DOWN:
                case RemoteKey.UP:
                case RemoteKey.DOWN:
                case RemoteKey.LEFT:
                case RemoteKey.RIGHT:
                    return true;
                default:
                	return false;
			}
		}

        /// <summary>
        /// Stores the Magic Number used in constructing commands.
        /// </summary>
        private const byte MAGIC_NUMBER = 0xE0;
	}
}
