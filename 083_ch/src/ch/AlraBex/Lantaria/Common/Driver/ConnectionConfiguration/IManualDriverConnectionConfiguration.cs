using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration {
    /// <summary>
    /// Connection configuration for a device with one or more host names or
    /// IP addresses.
    /// </summary>
    public interface IManualDriverConnectionConfiguration : IDriverConnectionConfiguration {
        /// <summary>
        /// The collection of host names or IP addresses of the devices that
        /// using the driver with connection configuration, in user specified
        /// order and for a subset (possibly all) of configured channels. Each
        /// host will usually correspond to one device capable of communcating
        /// all supported data.
        /// </summary>
        /// <remarks>
        /// The order and the position of the host address within the collection
        /// is not guaranteed. Therefore a hostname or IP address can not be used
        /// to identify the connection configuration object.
        /// </remarks>
        IEnumerable<string> HostNamesOrIpAddresses { get; }
    }
}
