using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Telvodex.Discovery.Bonjour
{
    /// <summary>
    /// Main CPU service announced as "_xnp-main._tcp"; it also marks itself as a main network
    /// service.
    /// </summary>
    internal class TelvodexCardMainXnpBonjourService : TelvodexCardXnpBonjourService, IMainNetworkService
    {
        #region Constants

        internal const string SERVICE_TYPE = "_xnp-main._tcp";

        #endregion

        #region Properties

        public override string ServiceType
        {
            get { return SERVICE_TYPE; }
        }

        /// <summary>
        /// Constant true: every CPU main service counts as compatible with software generation 2.
        /// </summary>
        public bool IsCompatibleWithSoftwareGeneration2
        {
            get { return true; }
        }

        #endregion

        #region Constructor

        public TelvodexCardMainXnpBonjourService(string domain, string serialNumber,
            IEnumerable<System.Net.IPEndPoint> endpoints,
            Dictionary<string, string> parameters)
            : base("Card-Main", domain, serialNumber, endpoints, parameters)
        {
        }

        #endregion
    }
}
