using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Telvodex.Discovery.Bonjour
{
    /// <summary>
    /// UDP system-configuration service of a CPU card, keyed by serial number.
    /// </summary>
    internal class TelvodexCardSysConfigUdpXnpBonjourService : TelvodexCardXnpBonjourService
    {
        #region Constants

        internal const string SERVICE_TYPE = "_xnp-sysconfig._udp";

        #endregion

        #region Properties

        public override string ServiceType
        {
            get { return SERVICE_TYPE; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The fixed name "Card-SysConfigUdp" is passed to the base as the service name.
        /// </summary>
        public TelvodexCardSysConfigUdpXnpBonjourService(string domain, string serialNumber,
            IEnumerable<System.Net.IPEndPoint> endpoints,
            Dictionary<string, string> parameters)
            : base("Card-SysConfigUdp", domain, serialNumber, endpoints, parameters)
        {
        }

        #endregion
    }
}
