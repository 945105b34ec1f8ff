using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.Mpc4g2.Discovery
{
    /// <summary>
    /// Class providing a SIL device INetworkNodeIdentifier
    /// </summary>
    public class Mpc4g2SilNetworkNodeIdentifierFactory : INetworkNodeIdentifierFactory
    {
        #region Singleton pattern
        /// <summary>
        /// Singleton pattern.
        /// </summary>
        private static Mpc4g2SilNetworkNodeIdentifierFactory? _instance;

        /// <summary>
        /// This class' single instance (singleton).
        /// </summary>
        public static Mpc4g2SilNetworkNodeIdentifierFactory Instance
        {
            get
            {
                // Created on the first read of Instance; every later read returns that same
                // object.
                _instance ??= new Mpc4g2SilNetworkNodeIdentifierFactory();
                return _instance;
            }
        }
        #endregion

        #region INetworkNodeIdentifierFactory implementations
        /// <summary>
        /// Returns whether the specified ConfigurationNodeType is supported.
        /// </summary>
        /// <param name="configurationNodeType">The ConfigurationNodeType to check support for.</param>
        /// <returns>true if supported/</returns>
        public bool IsSupported(ConfigurationNodeType configurationNodeType)
        {
            // Only the SIL device node type is accepted.
            return configurationNodeType.Is(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2SilDevice);
        }

        /// <summary>
        /// Returns whether the specified IDevice is supported.
        /// </summary>
        /// <param name="device">The device to check support for.</param>
        /// <returns>true if supported/</returns>
        public bool IsSupported(IDevice device)
        {
            // Delegates to the node-type overload so that both checks always agree; a null device
            // throws a NullReferenceException when its Type is read.
            return IsSupported(device.Type);
        }

        /// <summary>
        /// Creates a network identifier amongst the supported ones.
        /// </summary>
        /// <param name="serialNumber">The serial number of the node to discover.</param>
        /// <returns>A network identifier amongst the supported ones.</returns>
        public INetworkNodeIdentifier CreateNetworkNodeIdentifier(string serialNumber)
        {
            // The serial number is passed on unchecked, so null or empty values reach the
            // identifier as given; each call returns a new identifier.
            return new Mpc4g2SilNetworkNodeIdentifier(serialNumber);
        }
        #endregion
    }
}
