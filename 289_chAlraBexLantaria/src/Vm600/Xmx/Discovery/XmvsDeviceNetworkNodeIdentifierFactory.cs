/*
 * Maps configuration node types and devices of the Xmvs kind to serial-number identifiers for
 * network discovery. Each IsSupported overload compares against one fixed value, and
 * CreateNetworkNodeIdentifier wraps the given serial number in an Xmvs identifier without checking
 * it.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
    public class XmvsDeviceNetworkNodeIdentifierFactory : INetworkNodeIdentifierFactory
    {
        /// <summary>
        /// Set on the first read of Instance and returned unchanged on every later read.
        /// </summary>
        private static INetworkNodeIdentifierFactory _instance;
        public static INetworkNodeIdentifierFactory Instance
        {
            get { if (_instance == null) { _instance = new XmvsDeviceNetworkNodeIdentifierFactory(); } return _instance; }
        }

        public bool IsSupported(ConfigurationNodeType configurationNodeType)
        {
            return configurationNodeType.Equals(XmxConfigurationNodeTypeProvider.XmvsDevice);
        }

        public bool IsSupported(IDevice device)
        {
            return device.DeviceType.Equals(GlobalProvider.XmvsDeviceType);
        }

        public INetworkNodeIdentifier CreateNetworkNodeIdentifier(string serialNumber)
        {
            return new XmvsDeviceNetworkNodeIdentifier(serialNumber);
        }
    }
}
