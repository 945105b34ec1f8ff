using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Configuration.Utils
{
    /// <summary>
    /// Interface to Resolve IP Address of a device
    /// </summary>
    [PublicAPI]
    public interface IDiscoveryIpAddressResolver<in T> : IDisposable
    {
        /// <summary>
        /// Ip Addresses changed
        /// </summary>
        event EventHandler<EventArgs<IEnumerable<String>>> IpAddressUpdated;

        /// <summary>
        /// Notify that serial number changed
        /// </summary>
        /// <param name="args"></param>
        void NotifySerialNumberChanged(T args);
    }
}
