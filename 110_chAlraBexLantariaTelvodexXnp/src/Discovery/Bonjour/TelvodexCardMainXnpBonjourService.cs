using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Telvodex.Discovery.Bonjour
{
    internal class TelvodexCardMainXnpBonjourService : TelvodexCardXnpBonjourService, IMainNetworkService
    {

        internal const string SERVICE_TYPE = "_xnp-main._tcp";

        public override string ServiceType
        {
            get { return SERVICE_TYPE; }
        }

        public bool IsCompatibleWithSoftwareGeneration2
        {
            get { return true; }
        }

        public TelvodexCardMainXnpBonjourService(string domain, string serialNumber,
            IEnumerable<System.Net.IPEndPoint> endpoints,
            Dictionary<string, string> parameters)
            : base("Card-Main", domain, serialNumber, endpoints, parameters)
        {
        }

    }
}
