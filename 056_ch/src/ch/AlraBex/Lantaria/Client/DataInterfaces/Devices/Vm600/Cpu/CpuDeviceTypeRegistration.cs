/*
 * Makes the VM600 CPU known as a device type by adding one shared type description to the device
 * registry and to the compatible-type registry.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Cpu;
using ch.AlraBex.Lantaria.Vm600.Cpu.Discovery;
using ch.AlraBex.Lantaria.Vm600.Driver.Cpu;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Cpu
{

    /// <summary>
    /// Provides methods for managing device type registrations.
    /// </summary>
    internal class CpuDeviceTypeRegistration
    {
        #region public static void RegisterDeviceTypes()

        /// <summary>
        /// Registers the CPU device type.
        /// </summary>
        public static void RegisterDeviceTypes()
        {
            // Both registries receive the same instance, held in CpuType.
            DeviceRegistry.Register(CpuType);
            CompatibleDeviceTypeInformationRegistry.Instance.RegisterCompatibleDeviceTypeInformation(CpuType);
        }

        #endregion

        #region internal static readonly DeviceTypeInformation CpuType

        /// <summary>
        /// Built once, when the class is first used, from the CPU network node provider id, the CPU
        /// device node type name and the package id; the factory creates a new
        /// CpuNetworkNodeProvider each time it is invoked.
        /// </summary>
        internal static readonly DeviceTypeInformation 
            CpuType = new DeviceTypeInformation(CpuNetworkNodeProvider.Identifier,
                                                CpuConfigurationNodeTypeProvider.CpuDevice.Name,
                                                GlobalProvider.PackageId,
                                                () => new CpuNetworkNodeProvider());

        #endregion
    }

}
