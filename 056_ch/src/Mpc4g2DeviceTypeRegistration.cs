using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Properties;

/// <summary>
/// Makes the standard and SIL variants of this card known to the client; both share the Vm600
/// package id and differ only in their provider.
/// </summary>
internal static class Mpc4g2DeviceTypeRegistration
{
    internal static readonly DeviceTypeInformation Mpc4g2StandardType =
        new DeviceTypeInformation(
            global::ch.AlraBex.Lantaria.Mpc4g2.Discovery.Mpc4g2StandardNetworkNodeProvider.Identifier,
            global::ch.AlraBex.Lantaria.Mpc4g2.Discovery.Mpc4g2StandardNetworkNodeProvider.DeviceId,
            Resources.Mpc4g2Node_Provider_Type,
            global::ch.AlraBex.Lantaria.Standard.Vm600.GlobalProvider.PackageId,
            () => new global::ch.AlraBex.Lantaria.Mpc4g2.Discovery.Mpc4g2StandardNetworkNodeProvider());

    internal static readonly DeviceTypeInformation Mpc4g2SilType =
        new DeviceTypeInformation(
            global::ch.AlraBex.Lantaria.Mpc4g2.Discovery.Mpc4g2SilNetworkNodeProvider.Identifier,
            global::ch.AlraBex.Lantaria.Mpc4g2.Discovery.Mpc4g2SilNetworkNodeProvider.DeviceId,
            Resources.Mpc4g2SilNode_Provider_Type,
            global::ch.AlraBex.Lantaria.Standard.Vm600.GlobalProvider.PackageId,
            () => new global::ch.AlraBex.Lantaria.Mpc4g2.Discovery.Mpc4g2SilNetworkNodeProvider());

    /// <summary>
    /// Each type goes into the device registry for discovery and then into the compatibility
    /// registry. Calling this twice submits the same objects again to both registries.
    /// </summary>
    public static void RegisterDeviceTypes()
    {
        global::ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo.DeviceRegistry.Register(Mpc4g2StandardType);
        global::ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo.DeviceRegistry.Register(Mpc4g2SilType);

        CompatibleDeviceTypeInformationRegistry.Instance.RegisterCompatibleDeviceTypeInformation(Mpc4g2StandardType);
        CompatibleDeviceTypeInformationRegistry.Instance.RegisterCompatibleDeviceTypeInformation(Mpc4g2SilType);
    }
}
