namespace ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration {
    /// <summary>
    /// A connection configuration that is based on an discovery.
    /// </summary>
    public class DiscoveredDriverConnectionConfiguration : DriverConnectionConfiguration, IDiscoveredDriverConnectionConfiguration {
        /// <summary>
        /// The serial number of the device the connection is made to.
        /// </summary>
        public string SerialNumber { get; }

        /// <summary>
        /// Initializes a new instance with the given serial number.
        /// </summary>
        /// <param name="serialNumber"></param>
        public DiscoveredDriverConnectionConfiguration(string serialNumber) {
            // The serial number is stored as given with no null or empty check; it is the only
            // thing identifying the discovered device.
            SerialNumber = serialNumber;
        }
    }
}
