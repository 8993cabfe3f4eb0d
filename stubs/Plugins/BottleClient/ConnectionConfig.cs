// Stands in for the BottleClient library's ConnectionConfig: where a BottleClient connects.
using System;

namespace BottleClient
{
    public class ConnectionConfig
    {
        public string host;
        public int port;
        public bool ssl;
        public string gatewayPath;
        public bool isProductionServer;

        /// <summary>
        /// Env BOTTLE_SERVER ("127.0.0.1:8701") points every configured server at that address.
        /// </summary>
        public ConnectionConfig(string host, int port, bool ssl, string gatewayPath, bool isProd = false)
        {
            this.host = host;
            this.port = port;
            this.ssl = ssl;
            this.gatewayPath = gatewayPath;
            isProductionServer = isProd;

            string server = Environment.GetEnvironmentVariable("BOTTLE_SERVER");
            if (!string.IsNullOrEmpty(server))
            {
                this.host = server;
                int colon = server.LastIndexOf(':');
                if (colon >= 0 && int.TryParse(server.Substring(colon + 1), out int p))
                    this.port = p;
                this.ssl = false;
            }
        }
    }
}
