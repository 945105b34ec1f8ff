using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;

namespace ch.AlraBex.Lantaria.Xmc.Discovery
{
    /// <summary>
    /// Provides an instance of type <see cref="INetworkNodeIdentifier"/> for a <see cref="XmcvsCardNetworkNodeIdentifierFactory"/>
    /// </summary>
    public class XmcvsCardNetworkNodeIdentifierFactory : INetworkNodeIdentifierFactory
    {
        #region Fields

        /// <summary>
        /// Shared instance. It is set on the first read of Instance and then kept for the rest of
        /// the process.
        /// </summary>
        private static INetworkNodeIdentifierFactory _instance;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the factory instance.
        /// </summary>
        public static INetworkNodeIdentifierFactory Instance
        {
            get
            {
                // Built only while no instance exists yet, so every later read returns the same
                // factory object.
                if (null == _instance)
                {
                    _instance = new XmcvsCardNetworkNodeIdentifierFactory();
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
        /// Create an instance of a <see cref="INetworkNodeIdentifier"/> for a <see cref="XmcvsCardNetworkNodeIdentifierFactory"/>
        /// </summary>
        /// <returns></returns>
        public INetworkNodeIdentifier CreateNetworkNodeIdentifier(string serialNumber)
        {
            // The serial number is passed on as given, with no null or empty check here. Each call
            // returns a new identifier.
            return new XmvsDeviceNetworkNodeIdentifier(serialNumber);
        }

        #endregion
    }

}
