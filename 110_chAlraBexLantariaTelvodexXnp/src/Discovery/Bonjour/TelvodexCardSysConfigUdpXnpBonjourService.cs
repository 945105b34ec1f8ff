using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Telvodex.Discovery.Bonjour
{
    internal class TelvodexCardSysConfigUdpXnpBonjourService : TelvodexCardXnpBonjourService
    {

        internal const string SERVICE_TYPE = "_xnp-sysconfig._udp";

        public override string ServiceType
        {
            get { return SERVICE_TYPE; }
        }

        public TelvodexCardSysConfigUdpXnpBonjourService(string domain, string serialNumber,
            IEnumerable<System.Net.IPEndPoint> endpoints,
            Dictionary<string, string> parameters)
            : base("Card-SysConfigUdp", domain, serialNumber, endpoints, parameters)
        {
        }

    }
}
