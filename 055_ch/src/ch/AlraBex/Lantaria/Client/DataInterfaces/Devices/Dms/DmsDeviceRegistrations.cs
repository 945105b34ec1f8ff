/*
 * Describes the Xtran and Xmsi DMS module device types. Each descriptor bundles the node
 * provider's identifier, a device type id, a localized name, the DMS package id and a factory that
 * creates a fresh network node provider. RegisterDeviceTypes adds both descriptors to
 * DeviceRegistry, and DmsDeviceTypes exposes them as a list.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Dms.Properties;
using ch.AlraBex.Lantaria.Discovery.Dms.Xmsi;
using ch.AlraBex.Lantaria.Discovery.Dms.Xtran;
using ch.AlraBex.Lantaria.Dms;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Dms
{
    internal class DmsDeviceRegistrations
    {
        public void RegisterDeviceTypes()
        {
            DeviceRegistry.Register(XtranType);
            DeviceRegistry.Register(XmsiType);
        }

        internal static readonly DeviceTypeInformation XmsiType = new(
            XmsiDmsModuleNetworkNodeProvider.Identifier,
            XmsiDmsModuleNetworkNodeProvider.DeviceTypeId,
            Properties.Resources.XMSI_NODE_PROVIDER_TYPE,
            DmsGlobalProvider.PackageId,
            () => new XmsiDmsModuleNetworkNodeProvider());

        internal static readonly DeviceTypeInformation XtranType = new(
            XtranDmsModuleNetworkNodeProvider.Identifier,
            XtranDmsModuleNetworkNodeProvider.DeviceTypeId,
            Properties.Resources.XTRAN_NODE_PROVIDER_TYPE,
            DmsGlobalProvider.PackageId,
            () => new XtranDmsModuleNetworkNodeProvider());

        /// <summary>
        /// Static initializers run in textual order. This list must stay below XmsiType and
        /// XtranType, or it would capture null entries.
        /// </summary>
        internal static readonly List<DeviceTypeInformation> DmsDeviceTypes =
        [
            XmsiType,
            XtranType
        ];
    }
}
