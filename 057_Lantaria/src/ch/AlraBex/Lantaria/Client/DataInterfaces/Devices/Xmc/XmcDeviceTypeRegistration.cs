/*
 * Holds the device type descriptors for XMC, XMV and XMVS and registers them with DeviceRegistry.
 * Each descriptor pairs the discovery provider's identifier and device type id with a localized
 * name and the XMC package id. It also carries a delegate that creates a new network node provider
 * each time it is invoked.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Properties;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;
using ch.AlraBex.Lantaria.Xmc.Discovery;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc
{
    internal static class XmcDeviceTypeRegistration
    {
        /// <summary>
        /// The delegate defers creating the node provider until it is invoked.
        /// </summary>
        internal static readonly DeviceTypeInformation XmcType = new DeviceTypeInformation(XmcDeviceNetworkNodeProvider.Identifier, XmcDeviceNetworkNodeProvider.DeviceTypeId, Properties.Resources.XMC_NODE_PROVIDER_TYPE, XmcGlobalProvider.PackageId, () => XmccCardNetworkNodeProviderFactory.Instance.CreateNetworkNodeProvider());
        internal static readonly DeviceTypeInformation XmvType = new DeviceTypeInformation(XmvDeviceNetworkNodeProvider.Identifier, XmvDeviceNetworkNodeProvider.DeviceTypeId, Properties.Resources.XMV_NODE_PROVIDER_TYPE, XmcGlobalProvider.PackageId, () => XmcvCardNetworkNodeProviderFactory.Instance.CreateNetworkNodeProvider());
        internal static readonly DeviceTypeInformation XmvsType = new DeviceTypeInformation(XmvsDeviceNetworkNodeProvider.Identifier, XmvsDeviceNetworkNodeProvider.DeviceTypeId, Properties.Resources.XMVS_NODE_PROVIDER_TYPE, XmcGlobalProvider.PackageId, () => XmcvsCardNetworkNodeProviderFactory.Instance.CreateNetworkNodeProvider());
        /// <summary>
        /// Static fields initialize in textual order, so this list must stay below the three
        /// descriptors or it would hold nulls.
        /// </summary>
        internal static readonly List<DeviceTypeInformation> XmcDeviceTypes = new List<DeviceTypeInformation> { XmcType, XmvType, XmvsType };

        /// <summary>
        /// Registers the same three descriptors that XmcDeviceTypes lists, in the same order.
        /// </summary>
        public static void RegisterDeviceTypes()
        {
            DeviceRegistry.Register(XmcType);
            DeviceRegistry.Register(XmvType);
            DeviceRegistry.Register(XmvsType);
        }
    }
}
