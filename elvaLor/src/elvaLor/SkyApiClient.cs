using System;
using Crestron.SimplSharp;					                // For Basic SIMPL# Classes
using Crestron.SimplSharp.Net.Http;
using Newtonsoft.Json;
using Zenvatix.SimplSharp.Sky;

namespace elvaLor
{
	/// <summary>
	/// This class encapsulates a complete transaction with the Sky Q sends an
    /// 'HTTP GET' request.
	/// </summary>
	internal sealed class SkyApiClient
	{
        /// <summary>
        /// Stores the IP address of the Sky Q box.
        /// </summary>
        string _ipAdress;

        /// <summary>
        /// Stores the port number that the delivery box is listening on.
        /// </summary>
		ushort _port;

        /// <summary>
        /// Created once per instance and reused by every GET; the constructor fixes its timeout,
        /// keep-alive and redirect settings.
        /// </summary>
        HttpClient _httpClient;

		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		/// <param name="ipAdress">The IP-Address of the Sky device.</param>
		/// <param name="port">The port on which to connect to the device.</param>
        public SkyApiClient(string ipAdress, ushort port)
		{
			_ipAdress = ipAdress;
			_port = port;
            _httpClient = new HttpClient();
            _httpClient.TimeoutEnabled = true;
            // Caps each GET at 3 seconds, so a silent box makes the caller get null after that
            // wait rather than block.
            _httpClient.Timeout = 3;
            _httpClient.KeepAlive = false;
            // A redirect reply is not followed, so only the box's own body is read.
            _httpClient.AllowAutoRedirect = false;
		}

        /// <summary>
        /// Sends a GET command to the Sky Q using HTTP
        /// </summary>
        bool SendApiCommand(string httpCommand, out string responseOut)
        {
            string response = null;
            bool retVal;
            try
            {
                string httpGet = string.Format("http://{0}:{1}/{2}", _ipAdress, _port, httpCommand);

                response = _httpClient.Get(httpGet);

                retVal = true;
            }
            catch (Exception ex)
            {
                // Any transport failure is logged and reported as false with a null response, so
                // callers never see the exception.
                ErrorLog.Error("Zenvatix.Simpl.SkyQ HttpClient: HTTP API Error: {0}", ex.Message);
                response = null;
                retVal = false;
            }
            responseOut = response;
            return retVal;
        }

        /// <summary>
        /// Retrieves the Sky Box state and attempts to deserialize into SkyApiResponse
        /// </summary>
        public SkyApiResponse GetBoxState(string httpCommand)
        {
            string response = string.Empty;
            // Returns null both when the request fails and, below, when the body cannot be parsed;
            // callers cannot tell the two apart.
            if(!SendApiCommand(httpCommand, out response))
                return null;

            try
            {
                return JsonConvert.DeserializeObject<SkyApiResponse>(response);
            }
            catch (Exception ex)
            {
                ErrorLog.Error("Zenvatix.Simpl.SkyQ HttpClient: Unable to get Sky box state: {0}", ex.Message);
                return null;
            }
        }

	}
}
