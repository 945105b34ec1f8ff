namespace ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration {
    /// <summary>
    /// Connection configuration for a device that has been discovered by a
    /// discovery mechanism, with a human-readable serial number.
    /// </summary>
    public interface IDiscoveredDriverConnectionConfiguration : IDriverConnectionConfiguration {
        /// <summary>
        /// The serial number of the device that now has been registered with
        /// an user-specified connection configuration.
        /// </summary>
        string SerialNumber { get; }
    }
}
