/*
 * Describes the three Xmx device kinds (Xmc, Xmv, Xmvs) as DeviceTypeInformation descriptors and
 * registers them. Each descriptor pairs a provider's identifier and device type id with a
 * localized name, the package id and a factory for that provider. RegisterDeviceTypes adds all
 * three to DeviceRegistry first and then to the compatible-device registry.
 * XmxDeviceTypeInformationProvider later returns the same static instances.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using static ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;
using ch.AlraBex.Lantaria.Standard.Vm600;

internal class XmxDeviceTypes {
    /// <summary>
    /// The last argument is a lambda, so each time the registry calls it a new
    /// XmcDeviceNetworkNodeProvider is built. Unlike the Xmv and Xmvs descriptors, XmcType is used
    /// here only by RegisterDeviceTypes.
    /// </summary>
    internal static readonly DeviceTypeInformation XmcType = new DeviceTypeInformation(XmcDeviceNetworkNodeProvider.Identifier, XmcDeviceNetworkNodeProvider.DeviceTypeId, XmcNodeTypeText, GlobalProvider.PackageId, () => new XmcDeviceNetworkNodeProvider());
    internal static readonly DeviceTypeInformation XmvType = new DeviceTypeInformation(XmvDeviceNetworkNodeProvider.Identifier, XmvDeviceNetworkNodeProvider.DeviceTypeId, XmvNodeTypeText, GlobalProvider.PackageId, () => new XmvDeviceNetworkNodeProvider());
    internal static readonly DeviceTypeInformation XmvsType = new DeviceTypeInformation(XmvsDeviceNetworkNodeProvider.Identifier, XmvsDeviceNetworkNodeProvider.DeviceTypeId, XmvsNodeTypeText, GlobalProvider.PackageId, () => new XmvsDeviceNetworkNodeProvider());

    /// <summary>
    /// Has to run before any code that looks these three types up in either registry.
    /// </summary>
    public static void RegisterDeviceTypes() {
        DeviceRegistry.Register(XmcType);
        DeviceRegistry.Register(XmvType);
        DeviceRegistry.Register(XmvsType);
        CompatibleDeviceTypeInformationRegistry.Instance.RegisterCompatibleDeviceTypeInformation(XmcType);
        CompatibleDeviceTypeInformationRegistry.Instance.RegisterCompatibleDeviceTypeInformation(XmvType);
        CompatibleDeviceTypeInformationRegistry.Instance.RegisterCompatibleDeviceTypeInformation(XmvsType);
    }
}
