using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Telvodex.Discovery.Bonjour
{
    /// <summary>
    /// TCP system-configuration service of a CPU card; identity comes from the serial number like
    /// the other CPU services.
    /// </summary>
    internal class TelvodexCardSysConfigTcpXnpBonjourService : TelvodexCardXnpBonjourService
    {
        #region Constants

        internal const string SERVICE_TYPE = "_xnp-sysconfig._tcp";

        #endregion

        #region Properties

        public override string ServiceType
        {
            get { return SERVICE_TYPE; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The fixed name "Card-SysConfigTcp" is passed to the base as the service name.
        /// </summary>
        public TelvodexCardSysConfigTcpXnpBonjourService(string domain, string serialNumber,
            IEnumerable<System.Net.IPEndPoint> endpoints,
            Dictionary<string, string> parameters)
            : base("Card-SysConfigTcp", domain, serialNumber, endpoints, parameters)
        {
        }

        #endregion
    }
}
