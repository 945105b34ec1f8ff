/*
 * Describes the system configuration service an XMV device advertises over Bonjour on UDP. It
 * reports the type _xnp-sysconfig._udp and passes the name pattern and device data to the common
 * XMV base.
 */
using System.Collections.Generic;
using System.Net;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
    /// <summary>
    /// Represents the system configuration UDP service of the XMX device
    /// </summary>
    internal class XmvDeviceSysConfigUdpXnpBonjourNetworkNetworkService : XmvDeviceXnpBonjourNetworkService
    {
        #region Public methods

        public override string ServiceType
        {
            get { return SERVICE_TYPE; }
        }

        #endregion Public methods

        #region Internal methods

        public XmvDeviceSysConfigUdpXnpBonjourNetworkNetworkService(
            string domain,
            string serialNumber,
            IEnumerable<IPEndPoint> endpoints,
            Dictionary<string, string> parameters)
            : base(REGEX_SERVICE_NAME, domain, serialNumber, endpoints, parameters)
        {
        }

        #endregion Internal methods

        #region Internal fields

        internal const string SERVICE_TYPE = "_xnp-sysconfig._udp";
        /// <summary>
        /// The same pattern as the main and TCP services, so only the service type tells these
        /// services apart. The capture group holds the text between the brackets.
        /// </summary>
        internal const string REGEX_SERVICE_NAME = @"^VM XMV16 \[(.+)\]$";

        #endregion Internal fields
    }
}
