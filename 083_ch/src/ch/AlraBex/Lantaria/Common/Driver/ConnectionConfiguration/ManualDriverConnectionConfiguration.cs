using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration {
    /// <summary>
    /// A connection configuration based on configuration.
    /// </summary>
    public class ManualDriverConnectionConfiguration : DriverConnectionConfiguration, IManualDriverConnectionConfiguration {
        /// <summary>
        /// The list is only filled by the constructors and exposed read-only, so the set of hosts
        /// is fixed after construction.
        /// </summary>
        private readonly List<string> _hostNamesOrIpAddresses = new List<string>();

        /// <summary>
        /// The hosts names or IP addresses of the devices the connection is made to.
        /// </summary>
        public IEnumerable<string> HostNamesOrIpAddresses => _hostNamesOrIpAddresses;

        /// <summary>
        /// Initializes a new instance with the given host name or IP address.
        /// </summary>
        /// <param name="hostNameOrIpAddress"></param>
        public ManualDriverConnectionConfiguration(string hostNameOrIpAddress) {
            // A null or duplicate host name is stored as given, with no check or de-duplication.
            _hostNamesOrIpAddresses.Add(hostNameOrIpAddress);
        }

        /// <summary>
        /// Initializes a new instance with the given host names or IP addresses.
        /// </summary>
        /// <param name="hostNamesOrIpAddresses"></param>
        public ManualDriverConnectionConfiguration(IEnumerable<string> hostNamesOrIpAddresses) {
            // AddRange throws ArgumentNullException on a null sequence; an empty sequence leaves
            // the configuration with no host at all, and entries keep their order.
            _hostNamesOrIpAddresses.AddRange(hostNamesOrIpAddresses);
        }
    }
}
