/*
 * Drives a Sky Q box from SIMPL. Initialise builds the remote-control transport and protocol,
 * checks the licence and starts a poll timer. HttpPoller then reads the box state over HTTP every
 * 10 seconds, deriving online status, power state and the remote-control port, and SendCmd
 * forwards key presses once the transport has connected. State changes are pushed to SIMPL through
 * the four delegates. Without a valid licence a one-hour trial timer runs, after which commands
 * are refused. Initialise must run first: SendCmd ignores keys before it, and IsCommunicationOk
 * needs the transport it creates.
 */
using Crestron.SimplSharp;
using Crestron.SimplSharp.CrestronIO;
using Crestron.SimplSharp.CrestronXml;
using Crestron.SimplSharp.CrestronXmlLinq;
using Newtonsoft.Json;
using System;
using elvaLor;

namespace Zenvatix.SimplSharp.Sky
{
    public class SkyQClient
    {
        private bool initialised;

        private string _mIpAddress;
        private Boolean _mPowerState;
        private CTimer _mPollTimer;
        private SkyTransport _cSkyTransport;
        private SkyProtocol _cSkyRemoteControl;
        /// <summary>
        /// True while the last poll got a response from the box's HTTP API; SendCmd polls once on
        /// demand when it is false and drops the key if it stays false.
        /// </summary>
        private bool onlineStatus;
        /// <summary>
        /// Cleared only by the trial timer expiring; nothing sets it back, so once false every key
        /// press on this instance is refused.
        /// </summary>
        private bool _commandsAllowed;
        private bool _licenceIsValid;
        private CTimer _mTrialModeTimer;
        
        private CCriticalSection _cCmdLock = new CCriticalSection();
        private CCriticalSection _cPollLock = new CCriticalSection();
        
        /// <summary>
        /// Starts true and is set again when the box stops answering while powered on, so the next
        /// answered poll sends model and serial number to SIMPL once.
        /// </summary>
        private bool configRequested = true;

        public delegate void SkyStateInformationDelegate(ushort skyQFound, SimplSharpString skyQModelNum, SimplSharpString skyQSerialNum);

        public SkyStateInformationDelegate HandleSkyStateInformation { get; set; }

        public delegate void IntegerDelegate(ushort intVal);
        
        public IntegerDelegate PowerStateChanged { get; set; }

        public IntegerDelegate LicenceStateChanged { get; set; }

        public IntegerDelegate TrialStateChanged { get; set; }

        // *********************************************************************
        // constructor
        public SkyQClient()
        {
            this.initialised = false;
            this.CommandsAllowed(true);
            this.LicenceIsValid(false);
        }

        // *********************************************************************
        private bool Initialised()
        {
            return this.initialised;
        }

        // *********************************************************************
        private void Initialised(bool initialised)
        {
            this.initialised = initialised;
        }

        // *********************************************************************
        public UInt16 IsCommunicationOk()
        {
            // Reports whether the poller has connected the remote-control transport and not since
            // marked it lost; it dereferences the transport, so Initialise must have run.
            return ((this._cSkyTransport.HasReceivedData()) ? (UInt16)1 : (UInt16)0);
        }

        // *********************************************************************
        public UInt16 PowerIsOn
        {
            get { return ((_mPowerState)?(UInt16)1:(UInt16)0); }
        }

        // *********************************************************************
        private bool CommandsAllowed()
        {
            return this._commandsAllowed;
        }
        
        // *********************************************************************
        private void CommandsAllowed(bool d)
        {
            this._commandsAllowed = d;
        }

        // *********************************************************************
        public void Initialise(SimplSharpString ipAddress, SimplSharpString licence, UInt16 holdTime, UInt16 repeatPeriod)
        {
            if (!Initialised())// Ensures there is only one instance
            { 
                // initialise comms    
                _mIpAddress = ipAddress.ToString();

                _cSkyTransport = new SkyTransport();
                // The transport starts on 49160; before connecting, the poller switches it to 5900
                // for boxes whose model number is between 1 and 59.
                _cSkyTransport.CreateClient(_mIpAddress, 49160);

                _cSkyRemoteControl = new SkyProtocol(_cSkyTransport, holdTime, repeatPeriod);
                        
                if (!LicenceChecker.VerifyLicence("Sky", "<hardware-id-salt>", licence.ToString(), true))
                {
                    // Unlicensed: a one-shot timer of 3,600,000 ms (one hour) runs the trial; its
                    // existence is what the trial feedback reports, and its expiry blocks
                    // commands.
                    this.TrialModeTimer(new CTimer(TrialModeCallback, 3600000L));
                }
                else
                {
                    LicenceIsValid(true);
                }

                Initialised(true);
            } 

            // Assumed online until a poll says otherwise; the poll timer below is made only once,
            // first firing after 2000 ms and then every 10000 ms.
            onlineStatus = true;

            // set up a timer to poll HTTP object
            if (_mPollTimer == null)
                _mPollTimer = new CTimer(HttpPoller, null, 2000, 10000L);

            // generate feedback
            TriggerLicenceStateChangedEvent();
            // Both feedback events fire on every Initialise call, not only the first, so calling
            // it again re-sends licence and trial state.
            TriggerTrialStateChangedEvent();
        }

        // *********************************************************************
        private bool LicenceIsValid()
        {
            return this._licenceIsValid;
        }
        
        // *********************************************************************
        private void LicenceIsValid(bool d)
        {
            this._licenceIsValid = d;
        }

        // *********************************************************************
        private CTimer TrialModeTimer()
        {
            return this._mTrialModeTimer;
        }
        
        // *********************************************************************
        private void TrialModeTimer(CTimer t)
        {
            this._mTrialModeTimer = t;
        }

        // *********************************************************************
        private void TrialModeCallback(Object t)
        {
            ErrorLog.Warn("Zenvatix.Simpl.SkyQ: Trial mode has expired.");
            // After the trial expires, refuse later key presses, then dispose and clear the timer
            // so TriggerTrialStateChangedEvent reports 0; licence feedback stays 0.
            CommandsAllowed(false);
            TrialModeTimer().Dispose();
            TrialModeTimer(null);
            this.TriggerTrialStateChangedEvent();
        }

        // *********************************************************************
        public void SendCmd(UInt16 cmd)
        {
            if (_cSkyRemoteControl != null)
            {
                // The RemoteKey argument binds to the Object overload below because an enum has no
                // implicit conversion to UInt16; the null check makes key presses before
                // Initialise a no-op.
                this.SendCmd((RemoteKey)cmd);
            }
        }

        // *********************************************************************
        private void SendCmd(Object cmd)
        {
            // convert and check
            RemoteKey keyCommand = (RemoteKey)cmd;

            if (CommandsAllowed())
            {                
                if (onlineStatus == false)
                {
                    // try to connect..
                    HttpPoller(this);
                    if (onlineStatus == false)
                    {
                        ErrorLog.Warn("Zenvatix.Simpl.SkyQ Client: Unable to send command, not connected to server!");

                        // command will not be processed if communications could not be established
                        return;
                    }
                }

                // Being online over HTTP is not enough: the key is dropped silently until the
                // poller has connected the remote-control transport.
                if (IsCommunicationOk() == 0)
                    return;

                try
                {                   
                    _cCmdLock.Enter();
                    _cSkyRemoteControl.SendKey(keyCommand);
                }
                catch (Exception e)
                {                    
                    ErrorLog.Error("Zenvatix.Simpl.SkyQ Client: Unable to send command: {0}", e.Message);
                }
                finally
                {
                    _cCmdLock.Leave();
                }

                // Power feedback for POWER is toggled locally without waiting for the box; the
                // next poll replaces it with the inverse of activeStandby.
                if (keyCommand == RemoteKey.POWER)
                {
                    _mPowerState = !_mPowerState;
                    TriggerPowerStateChangedEvent();
                }
            }
            else
            {
                ErrorLog.Warn("Zenvatix.Simpl.SkyQ: Trial mode has expired.");
            }
        }
        
        // *********************************************************************
        private void DisplaySettings(ushort skyFound, String skyModelNum, String skySerialNum)
        {
            // will execute call the HandleSkyStateInformation?.Invoke()) delegate only if SIMPL has assigned the delegate 
            if (HandleSkyStateInformation != null)
            {
                HandleSkyStateInformation(skyFound, skyModelNum, skySerialNum);
            }
        }

        // *********************************************************************
        private short ModelNumber(SkyApiResponse skyapiresp)
        {
            if (skyapiresp != null)
            {
                string modelNumber = skyapiresp.modelNumber;
                // Takes the characters from index 1 up to the first '.'. For example, "X60.1"
                // gives periodPos 3, and Substring(1, 2) = "60" returns 60. No '.', or a '.' at
                // index 0, returns -1; non-digits or a null model number throw, which Port
                // catches.
                int periodPos = modelNumber.IndexOf(".");
                if (periodPos > 0)
                {
                    return System.Convert.ToInt16(modelNumber.Substring(1, periodPos - 1));
                }
            }
            return -1;
        }

        // *********************************************************************
        private int Port(SkyApiResponse skyapiresp)
        {
            int result = 49160;
            short model_num = 1;

            try
            {
                model_num = ModelNumber(skyapiresp);
                if (model_num > 0)
                {
                    // Model 60 or above keeps 49160 and 1 to 59 uses 5900, while -1 or 0 from
                    // ModelNumber, or an exception, leaves the 49160 default; for example, "X12.3"
                    // gives 12 and so 5900.
                    result = (model_num >= 60) ? 49160 : 5900;
                }
            }
            catch (Exception e)
            {
                ErrorLog.Error("Zenvatix.Simpl.SkyQ Client: Error getting port number: {0} ", e.Message);
            }

            return result;
        }

        // *********************************************************************
        private void UpdatePort(int port)
        {
            if (this._cSkyTransport.GetPort() != port)
            {
                this._cSkyTransport.SetPort(port);
            }
        }

        // *********************************************************************
        private void HttpPoller(Object userSpecific)
        {
            // will try to receive any new messages from the HTTP server and send them out to the appropriate parties
            _cPollLock.Enter();
            try     
			{   
                // temporary HTTP handler to hold the data returned from poll operation
                elvaLor.SkyApiClient _tSkyApiClient = new elvaLor.SkyApiClient(_mIpAddress, 9006);
                // A new HTTP client on port 9006 is made for each poll, so nothing carries over
                // between polls; a null result is treated as the box being unreachable.
                SkyApiResponse skyDetails = _tSkyApiClient.GetBoxState("as/system/information");
                           
				// if still NULL we may not be online yet
				if (skyDetails == null) 
				{					
					// if no response to request it is assumed that the processor is no longer communicating!
                    if (_cSkyTransport.HasReceivedData())
                    {
                        // Clearing the received flag makes SendCmd drop keys and makes the next
                        // answered poll pick the port and reconnect; the warning is logged only on
                        // this transition.
                        _cSkyTransport.SetReceived(false);
                        ErrorLog.Warn("Zenvatix.Simpl.SkyQ Client: Disconnected from server.");
                    }

                    //
                    // if lost power
                    //
                    if (this._mPowerState == true)
                    {
                        // If the box is lost while on, SIMPL is told it is gone with "_"
                        // placeholders, power is forced off, and the next answer triggers a fresh
                        // model/serial report.
                        this.DisplaySettings(0, "_", "_");

                        // update state
                        this._mPowerState = false;
                        this.configRequested = true;
                        TriggerPowerStateChangedEvent();
                    }

                    //
                    // if online, set offline
                    //
                    if (this.onlineStatus == true)
                    {
                        this.onlineStatus = false;
                    }
                }
                else
				{
                    /*
                     * Online state
                     */
                    if (this.onlineStatus == false)
                    {
                        this.onlineStatus = true;
                    }

                    /*
                     * On initialisation send state to SIMPL+ 
                     */
                    if (this.configRequested)
                    {
                        // state to SIMPL+ 
                        // Sent once after start-up or after the box was lost.
                        this.DisplaySettings(1, skyDetails.modelNumber, skyDetails.serialNumber);

                        // update state
                        this.configRequested = false;
                    }

                    /*
                     * Power state
                     */
                    if (this._mPowerState != !(skyDetails.activeStandby))
                    {
                        // Power feedback is the inverse of activeStandby and fires only when it
                        // changes, so a steady state sends nothing.
                        this._mPowerState = !(skyDetails.activeStandby);
                        TriggerPowerStateChangedEvent();
                    }

                    //
                    // if online, or lost online..
                    //
                    if (_cSkyTransport.HasReceivedData() == false)
                    {
                        // Until the transport is connected, each answered poll re-derives the port
                        // from the model number and retries EnsureConnected; on success SIMPL gets
                        // details and power state again, even if unchanged.
                        this.UpdatePort(this.Port(skyDetails));
                        if (_cSkyTransport.EnsureConnected())
                        {
                            _cSkyTransport.SetReceived(true);

                            this.DisplaySettings(1, skyDetails.modelNumber, skyDetails.serialNumber);

                            this._mPowerState = !(skyDetails.activeStandby);
                            TriggerPowerStateChangedEvent();
                        }
                    }
                }
            }
            catch(Exception e)
            {
                ErrorLog.Warn("Zenvatix.Simpl.SkyQ Client: Error polling HttpClient: {0}", e.Message);
            }
            finally
            {
                // When online, the timer is reset to fire 10000 ms after this poll ends, and this
                // also applies to polls run inline from SendCmd.
                _cPollLock.Leave();
            }

			// schedule next poll
			if (onlineStatus == true)
				_mPollTimer.Reset(10000);
		}

        // *********************************************************************
        public void TriggerPowerStateChangedEvent()
        {
            // The delegate is copied to a local first, so SIMPL clearing it between the null check
            // and the call cannot cause a null invocation.
            IntegerDelegate PSC = PowerStateChanged;
            if(PSC != null)
                PSC (PowerIsOn);
        }

        // *********************************************************************
        public void TriggerLicenceStateChangedEvent()
        {
            IntegerDelegate PSC = LicenceStateChanged;
            if (PSC != null)
                PSC((ushort)(this.LicenceIsValid() ? 1 : 0));
        }

        // *********************************************************************
        public void TriggerTrialStateChangedEvent()
        {
            IntegerDelegate PSC = TrialStateChanged;
            // Sends 1 only while the trial timer exists, that is during the trial hour; a valid
            // licence (no timer) and an expired trial both give 0.
            if (PSC != null)
                PSC((ushort)((TrialModeTimer() != null) ? 1 : 0));
        }
    }
}
