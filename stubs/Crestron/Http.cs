// Stand-in for the control processor SDK's HTTP namespace (Crestron.SimplSharp.Net.Http), which no
// registry serves. Only the members the project calls, handing on to System.Net.Http.
using System;
using System.Net.Http;

namespace Crestron.SimplSharp.Net.Http
{
    public class HttpClient
    {
        public bool TimeoutEnabled { get; set; }

        /// <summary>In seconds; used when TimeoutEnabled is set.</summary>
        public int Timeout { get; set; }

        public bool KeepAlive { get; set; }

        public bool AllowAutoRedirect { get; set; }

        /// <summary>GETs the URL and returns the body; throws on any failure or a status other than success.</summary>
        public string Get(string url)
        {
            using (var client = new System.Net.Http.HttpClient(new HttpClientHandler { AllowAutoRedirect = AllowAutoRedirect }))
            {
                client.Timeout = TimeoutEnabled ? TimeSpan.FromSeconds(Timeout) : System.Threading.Timeout.InfiniteTimeSpan;
                var request = new HttpRequestMessage(HttpMethod.Get, url);
                request.Headers.ConnectionClose = !KeepAlive;
                using (HttpResponseMessage response = client.Send(request))
                {
                    response.EnsureSuccessStatusCode();
                    return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                }
            }
        }
    }
}
