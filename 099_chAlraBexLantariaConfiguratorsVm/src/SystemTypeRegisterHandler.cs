/*
 * Tells the hardware device register about the two VM600 rack system types, 6U and 1U, and is
 * called from the RLC16 module at initialization. Each entry is built from the rack's static
 * Descriptor plus a factory that creates a new rack instance. The entries are stored in static
 * fields and then passed to the register service resolved from the container. Every call rebuilds
 * both entries and registers them again.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.HardwareDeviceRegister;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using Prism.Ioc;

namespace ch.AlraBex.Lantaria.Configurators.Vm600
{
    public class SystemTypeRegisterHandler
    {
        /// <summary>
        /// Written only in RegisterSystemTypeForContainer; each call overwrites them with new
        /// instances.
        /// </summary>
        private static HardwareDeviceInformation<SystemType> _vm600Rack6U;
        private static HardwareDeviceInformation<SystemType> _vm600Rack1U;

        public static void RegisterSystemTypeForContainer(IContainerProvider container)
        {
            // The lambda is stored rather than invoked, so the register gets a fresh Vm600Rack6U
            // each time it calls it; the collection argument is left empty.
            _vm600Rack6U = new HardwareDeviceInformation<SystemType>(
                Vm600Rack6U.Descriptor.ConfigurationNodeType,
                Vm600Rack6U.Descriptor.Name,
                Vm600Rack6U.Descriptor.Image,
                Vm600Rack6U.Descriptor.SystemType,
                [],
                () => new Vm600Rack6U());

            _vm600Rack1U = new HardwareDeviceInformation<SystemType>(
                Vm600Rack1U.Descriptor.ConfigurationNodeType,
                Vm600Rack1U.Descriptor.Name,
                Vm600Rack1U.Descriptor.Image,
                Vm600Rack1U.Descriptor.SystemType,
                [],
                () => new Vm600Rack1U());

            // Resolved after both entries are built, so the 6U rack is registered before the 1U
            // rack.
            var hardwareDeviceRegister = container.Resolve<IHardwareDeviceRegisterService>();
            hardwareDeviceRegister.RegisterSystemType(_vm600Rack6U);
            hardwareDeviceRegister.RegisterSystemType(_vm600Rack1U);
        }
    }
}
