using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;

namespace ch.AlraBex.Lantaria.Xmc.Discovery
{
    /// <summary>
    /// Provides an instance of type <see cref="INetworkNodeProvider{N}"/> for a <see cref="XmccCardNetworkNodeProviderFactory"/>
    /// </summary>
    public class XmccCardNetworkNodeProviderFactory : INetworkNodeProviderFactory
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
                    _instance = new XmccCardNetworkNodeProviderFactory();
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
            return configurationNodeType.Equals(XmcConfigurationNodeTypeProvider.XmccCard);
        }

        /// <summary>
        /// Indicates if the device is supported by this factory.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool IsSupported(IDevice device)
        {
            // device must not be null, because DeviceType is read before the comparison.
            return device.DeviceType.Equals(XmcGlobalProvider.XmccDeviceType);
        }

        /// <summary>
        /// Indicates if the network node is supported by this factory.
        /// </summary>
        /// <param name="networkNode"></param>
        /// <returns></returns>
        public bool IsSupported(INetworkNode networkNode)
        {
            // The is test is also true for subclasses of XmxDeviceNetworkNode, and false for a
            // null node.
            return networkNode is XmxDeviceNetworkNode;
        }

        /// <summary>
        /// Indicates if the network node ID is supported by this factory.
        /// </summary>
        /// <param name="networkNodeIdentifier"></param>
        /// <returns></returns>
        public bool IsSupported(INetworkNodeIdentifier networkNodeIdentifier)
        {
            // A null identifier gives false, because an is test never matches null.
            return networkNodeIdentifier is XmcDeviceNetworkNodeIdentifier;
        }

        /// <summary>
        /// Create an instance of a <see cref="XmccCardNetworkNodeProviderFactory"/> network node provider.
        /// </summary>
        /// <returns></returns>
        public INetworkNodeProvider<INetworkNode> CreateNetworkNodeProvider()
        {
            // Each call returns a new provider, so callers never share provider state through this
            // factory.
            return new XmcDeviceNetworkNodeProvider();
        }

        #endregion
    }
}
