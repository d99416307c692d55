/*
 * Holds the box state that SkyQClient's poller gets from SkyApiClient.GetBoxState for the
 * "as/system/information" request. Each value is a read/write property backed by its own private
 * field, with no checks or conversion. SkyQClient reads only three of them: modelNumber,
 * serialNumber and activeStandby. The model number picks the remote-control port, model and serial
 * number are reported to SIMPL, and activeStandby drives the power feedback.
 */
using System;										// For standard .NET Framework namespaces
using Crestron.SimplSharp.Net.Http;					// For HttpClient and HttpClientResponse

// Uses functionality from 'Newtonsoft.Json.Compact.dll'
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using Crestron.SimplSharp;

namespace Zenvatix.SimplSharp.Sky
{
    /// <summary>
    /// Nothing here is validated, so unset strings stay null, booleans false and numbers zero, and
    /// callers must allow for those defaults.
    /// </summary>
    public class SkyApiResponse
    {
        /// <summary>
        /// Backing fields, one per public property; the accessors only read and write them, so an
        /// instance carries no state beyond these 26 values.
        /// </summary>
        private string _mASVersion;
        private bool _mDRMActivationStatus;
        private string _mIPAddress;
        private string _mMACAddress;
        private bool _mactiveStandby;
        private string _mairplayID;
        private string _mbtID;
        private string _mdeviceID;
        private string _mestVersion;
        private bool _mgateway;
        private string _mgatewayIPAddress;
        private string _mhardwareName;
        private string _mhouseholdToken;
        private string _mmanufacturer;
        private bool _mmeshEnabled;
        private string _mmodelNumber;
        private double _mnetworkVersion;
        private string _mpurchasebalance;
        private string _mpurchaselimit;
        private string _mreceiverID;
        private string _mserialNumber;
        private int _msystemUptime;
        private bool _muhdCapable;
        private string _mversionNumber;
        private string _mviewingCardNumber;
        private string _mwakeReason;

        public string ASVersion
        {
            get { return _mASVersion; }
            set { _mASVersion = value; }
        }

        public bool DRMActivationStatus
        {
            get { return _mDRMActivationStatus; }
            set { _mDRMActivationStatus = value; }
        }

        public string IPAddress
        {
            get { return _mIPAddress; }
            set { _mIPAddress = value; }
        }

        public string MACAddress
        {
            get { return _mMACAddress; }
            set { _mMACAddress = value; }
        }

        /// <summary>
        /// SkyQClient treats the box as powered on exactly when this is false, so a response that
        /// leaves it unset reads as powered on.
        /// </summary>
        public bool activeStandby
        {
            get { return _mactiveStandby; }
            set { _mactiveStandby = value; }
        }

        public string airplayID
        {
            get { return _mairplayID; }
            set { _mairplayID = value; }
        }

        public string btID
        {
            get { return _mbtID; }
            set { _mbtID = value; }
        }

        public string deviceID
        {
            get { return _mdeviceID; }
            set { _mdeviceID = value; }
        }

        public string estVersion
        {
            get { return _mestVersion; }
            set { _mestVersion = value; }
        }

        public bool gateway
        {
            get { return _mgateway; }
            set { _mgateway = value; }
        }

        public string gatewayIPAddress
        {
            get { return _mgatewayIPAddress; }
            set { _mgatewayIPAddress = value; }
        }

        public string hardwareName
        {
            get { return _mhardwareName; }
            set { _mhardwareName = value; }
        }

        public string householdToken
        {
            get { return _mhouseholdToken; }
            set { _mhouseholdToken = value; }
        }

        public string manufacturer
        {
            get { return _mmanufacturer; }
            set { _mmanufacturer = value; }
        }

        public bool meshEnabled
        {
            get { return _mmeshEnabled; }
            set { _mmeshEnabled = value; }
        }

        /// <summary>
        /// SkyQClient parses the digits between the first character and the first '.' of this value
        /// to choose the remote-control port, and also passes it unchanged to SIMPL; a null value
        /// makes that parse throw, which the port lookup catches and logs before keeping 49160.
        /// </summary>
        public string modelNumber
        {
            get { return _mmodelNumber; }
            set { _mmodelNumber = value; }
        }

        /// <summary>
        /// This is the only floating-point value; systemUptime is an int, and purchasebalance and
        /// purchaselimit are kept as strings, so any arithmetic on them needs an explicit parse.
        /// </summary>
        public double networkVersion
        {
            get { return _mnetworkVersion; }
            set { _mnetworkVersion = value; }
        }

        public string purchasebalance
        {
            get { return _mpurchasebalance; }
            set { _mpurchasebalance = value; }
        }

        public string purchaselimit
        {
            get { return _mpurchaselimit; }
            set { _mpurchaselimit = value; }
        }

        public string receiverID
        {
            get { return _mreceiverID; }
            set { _mreceiverID = value; }
        }

        /// <summary>
        /// Passed unchanged to SIMPL alongside the model number whenever the client reports the box
        /// as found.
        /// </summary>
        public string serialNumber
        {
            get { return _mserialNumber; }
            set { _mserialNumber = value; }
        }

        public int systemUptime
        {
            get { return _msystemUptime; }
            set { _msystemUptime = value; }
        }

        public bool uhdCapable
        {
            get { return _muhdCapable; }
            set { _muhdCapable = value; }
        }

        public string versionNumber
        {
            get { return _mversionNumber; }
            set { _mversionNumber = value; }
        }

        public string viewingCardNumber
        {
            get { return _mviewingCardNumber; }
            set { _mviewingCardNumber = value; }
        }

        public string wakeReason
        {
            get { return _mwakeReason; }
            set { _mwakeReason = value; }
        }
    }
}
