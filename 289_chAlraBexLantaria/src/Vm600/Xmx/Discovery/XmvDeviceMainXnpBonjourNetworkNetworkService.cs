/*
 * Describes the main service an XMV device advertises over Bonjour. It reports the service type
 * _xnp-main._tcp and hands the name pattern and device data to the common XMV base. At
 * construction it reads the gen2 entry of the advertised parameters into a compatibility flag.
 */
using System;
using System.Collections.Generic;
using System.Net;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
    /// <summary>
    /// Represents the main service of the XMX device
    /// </summary>
    internal class XmvDeviceMainXnpBonjourNetworkNetworkService : XmvDeviceXnpBonjourNetworkService, IMainNetworkService
    {
        #region Public methods

        public override string ServiceType
        {
            get { return SERVICE_TYPE; }
        }

        #endregion Public methods

        #region Internal methods

        public bool IsCompatibleWithSoftwareGeneration2 { get; }

        public XmvDeviceMainXnpBonjourNetworkNetworkService(
            string domain,
            string serialNumber,
            IEnumerable<IPEndPoint> endpoints,
            Dictionary<string, string> parameters)
            : base(REGEX_SERVICE_NAME, domain, serialNumber, endpoints, parameters)
        {
            string generation2CompatibilityVersion;
            // True only when the gen2 key is present and its value is neither null nor empty. A
            // missing key gives false, and so does gen2 with an empty value.
            IsCompatibleWithSoftwareGeneration2 = parameters.TryGetValue(PARAMETER_NAME_SOFTWARE_GENERATION_2_COMPATIBILITY_VERSION, out generation2CompatibilityVersion) && !String.IsNullOrEmpty(generation2CompatibilityVersion);
        }

        #endregion Internal methods

        #region Internal fields

        internal const string SERVICE_TYPE = "_xnp-main._tcp";

        private const string PARAMETER_NAME_SOFTWARE_GENERATION_2_COMPATIBILITY_VERSION = "gen2";
        /// <summary>
        /// Matches names built from the shared format, such as VM XMV16 [1234], and captures the
        /// text between the brackets.
        /// </summary>
        internal const string REGEX_SERVICE_NAME = @"^VM XMV16 \[(.+)\]$";

        #endregion Internal fields
    }
}
