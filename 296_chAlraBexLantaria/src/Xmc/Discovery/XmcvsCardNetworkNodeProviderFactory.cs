using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;

namespace ch.AlraBex.Lantaria.Xmc.Discovery
{
    /// <summary>
    /// Provides an instance of type <see cref="INetworkNodeProvider{N}"/> for a <see cref="XmcvsCardNetworkNodeProviderFactory"/>
    /// </summary>
    public class XmcvsCardNetworkNodeProviderFactory : INetworkNodeProviderFactory
    {
        #region Fields

        /// <summary>
        /// Shared instance. It is set on the first read of Instance and then kept for the rest of
        /// the process.
        /// </summary>
        private static INetworkNodeProviderFactory _instance;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the factory instance.
        /// </summary>
        public static INetworkNodeProviderFactory Instance
        {
            get
            {
                // Built only while no instance exists yet, so every later read returns the same
                // factory object.
                if (null == _instance)
                {
                    _instance = new XmcvsCardNetworkNodeProviderFactory();
                }

                return _instance;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        ///  Indicates if the given configurationNodeType is supported by this factory.
        /// </summary>
        /// <param name="configurationNodeType"></param>
        /// <returns></returns>
        public bool IsSupported(ConfigurationNodeType configurationNodeType)
        {
            return configurationNodeType.Equals(XmcConfigurationNodeTypeProvider.XmcvsCard);
        }

        /// <summary>
        /// Indicates if the device is supported by this factory.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool IsSupported(IDevice device)
        {
            // device must not be null, because DeviceType is read before the comparison.
            return device.DeviceType.Equals(XmcGlobalProvider.XmcvsDeviceType);
        }

        /// <summary>
        /// Indicates if the network node is supported by this factory.
        /// </summary>
        /// <param name="networkNode"></param>
        /// <returns></returns>
        public bool IsSupported(INetworkNode networkNode)
        {
            // The is test is also true for subclasses of XmvsDeviceNetworkNode, and false for a
            // null node.
            return networkNode is XmvsDeviceNetworkNode;
        }

        /// <summary>
        /// Indicates if the network node ID is supported by this factory.
        /// </summary>
        /// <param name="networkNodeIdentifier"></param>
        /// <returns></returns>
        public bool IsSupported(INetworkNodeIdentifier networkNodeIdentifier)
        {
            // Identifiers made by XmcvsCardNetworkNodeIdentifierFactory are
            // XmvsDeviceNetworkNodeIdentifier instances, so they pass this check.
            return networkNodeIdentifier is XmvsDeviceNetworkNodeIdentifier;
        }

        /// <summary>
        /// Create an instance of a <see cref="XmcvsCardNetworkNodeProviderFactory"/> network node provider.
        /// </summary>
        /// <returns></returns>
        public INetworkNodeProvider<INetworkNode> CreateNetworkNodeProvider()
        {
            // Each call returns a new provider, so callers never share provider state through this
            // factory.
            return new XmvsDeviceNetworkNodeProvider();
        }

        #endregion
    }
}
