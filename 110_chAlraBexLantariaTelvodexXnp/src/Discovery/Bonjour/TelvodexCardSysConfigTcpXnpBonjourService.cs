using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Telvodex.Discovery.Bonjour
{
    internal class TelvodexCardSysConfigTcpXnpBonjourService : TelvodexCardXnpBonjourService
    {

        internal const string SERVICE_TYPE = "_xnp-sysconfig._tcp";

        public override string ServiceType
        {
            get { return SERVICE_TYPE; }
        }

        public TelvodexCardSysConfigTcpXnpBonjourService(string domain, string serialNumber,
            IEnumerable<System.Net.IPEndPoint> endpoints,
            Dictionary<string, string> parameters)
            : base("Card-SysConfigTcp", domain, serialNumber, endpoints, parameters)
        {
        }

    }
}
