/*
 * Maps discovery results and configured hardware to one of the three XMC device types: XMC, XMV
 * and XMVS. Node providers, network nodes and configured devices each have a type switch that
 * returns the matching entry from XmcDeviceTypeRegistration, and anything else throws
 * NotSupportedException. The IsApplicable overloads decide whether this provider handles an input
 * at all. For network nodes, only XMx nodes flagged as not compatible with software generation 2
 * qualify. For devices, any XmcCard qualifies.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Properties;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;
using System;
using System.Linq;
using INetworkService = ch.AlraBex.Lantaria.Configuration.Utils.Discovery.INetworkService;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc
{
    public class XmcDeviceTypeInformationProvider : IDeviceTypeInformationProvider
    {
        public static XmcDeviceTypeInformationProvider Instance = new XmcDeviceTypeInformationProvider();

        #region IDeviceTypeInformationProvider Members

        public int Priority => 2048;


        /// <summary>
        /// The node provider argument is ignored; only the node decides.
        /// </summary>
        public bool IsApplicable(INetworkNodeProvider<INetworkNode> networkNodeProvider, INetworkNode networkNode)
        {
            return IsNotCompatibleWithSoftwareGeneration2(networkNode);
        }

        public bool IsApplicable(INetworkNode networkNode)
        {
            return IsNotCompatibleWithSoftwareGeneration2(networkNode);
        }

        public DeviceTypeInformation GetDeviceTypeInformation(INetworkNodeProvider<INetworkNode> networkNodeProvider)
        {
            switch (networkNodeProvider)
            {
                // There is one case per provider type, and unknown providers throw with the
                // provider formatted into the message.
                case XmcDeviceNetworkNodeProvider _:
                    return XmcDeviceTypeRegistration.XmcType;
                case XmvDeviceNetworkNodeProvider _:
                    return XmcDeviceTypeRegistration.XmvType;
                case XmvsDeviceNetworkNodeProvider _:
                    return XmcDeviceTypeRegistration.XmvsType;
                default:
                    throw new NotSupportedException(string.Format(Properties.Resources.UNSUPPORTED_NODE_PROVIDER_TYPE_0, networkNodeProvider));
            }
        }

        public DeviceTypeInformation GetDeviceTypeInformation(INetworkNode networkNode)
        {
            switch (networkNode)
            {
                case XmcDeviceNetworkNode _:
                    return XmcDeviceTypeRegistration.XmcType;
                case XmvDeviceNetworkNode _:
                    return XmcDeviceTypeRegistration.XmvType;
                case XmvsDeviceNetworkNode _:
                    return XmcDeviceTypeRegistration.XmvsType;
                default:
                    throw new NotSupportedException(string.Format(Properties.Resources.UNSUPPORTED_NODE_TYPE_0, networkNode));
            }
        }

        public DeviceTypeInformation GetDeviceTypeInformation(ch.AlraBex.Lantaria.Common.Configuration.Hardware.IDevice device, Guid networkNodeIdentifier)
        {
            // Cases are tested in order and the first match wins, so a more derived card class
            // must stay above any class it derives from.
            switch (device)
            {
                case global::ch.AlraBex.Lantaria.Configuration.Xmc.XmcvsCard _:
                    return XmcDeviceTypeRegistration.XmvsType;
                case global::ch.AlraBex.Lantaria.Configuration.Xmc.XmcvCard _:
                    return XmcDeviceTypeRegistration.XmvType;
                case global::ch.AlraBex.Lantaria.Configuration.Xmc.XmccCard _:
                    return XmcDeviceTypeRegistration.XmcType;
                default:
                    // The message joins a resource prefix, the device's runtime type name and a
                    // resource suffix.
                    throw new NotSupportedException($"{Properties.Resources.UNKNOWN_XMC_OR_XMV_TYPE_0_1}" + device.GetType().Name + Properties.Resources._FOR_THIS_PRODUCT_);
            }
        }

        public bool IsApplicable(ch.AlraBex.Lantaria.Common.Configuration.Hardware.IDevice device)
        {
            // Accepts any XmcCard, whatever its concrete card class.
            return device is global::ch.AlraBex.Lantaria.Configuration.Xmc.XmcCard;
        }

        #endregion

        private static bool IsNotCompatibleWithSoftwareGeneration2(INetworkNode networkNode)
        {
            // Takes the first IMainNetworkService found across all of the node's service groups,
            // or null if there is none.
            global::ch.AlraBex.Lantaria.Configuration.Utils.Discovery.IMainNetworkService mainNetworkService = networkNode.NetworkNodeServices.SelectMany(x => x.NetworkServices).OfType<global::ch.AlraBex.Lantaria.Configuration.Utils.Discovery.IMainNetworkService>().FirstOrDefault();
            // A node without a main network service is not applicable, and a node that is not an
            // XMx node is rejected whatever its services report.
            return networkNode is XmxDeviceNetworkNode && mainNetworkService != null && !mainNetworkService.IsCompatibleWithSoftwareGeneration2;
        }
    }
}
