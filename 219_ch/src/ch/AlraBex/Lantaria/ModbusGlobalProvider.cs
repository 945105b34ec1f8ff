using System;
using System.Resources;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Contributes globally within the global-tcp.
    /// </summary>
    public static class ModbusGlobalProvider
    {
        /// <summary>
        /// Initializes the <see cref="ModbusGlobalProvider"/> class.
        /// </summary>
        static ModbusGlobalProvider()
        {
            DeviceType = new DeviceType(new Guid("8E7C84D6-F3DA-4E2C-B854-0B52372B417C"));

            PackageId = PackageIdentifier.CreatePackageIdentifier(new Guid("D8F4D967-53DE-4db6-A43F-CAB97C40E8FF"));

            var resourceManager = new ResourceManager(typeof(ModbusGlobalProvider));
            // Both identifiers share one ResourceManager, so lookups keyed by either the device
            // type or the package id resolve to this assembly. The string literals must match the
            // Guid literals above.
            LantariaResourceHelper.RegisterResourceProvider("8E7C84D6-F3DA-4E2C-B854-0B52372B417C", resourceManager);
            LantariaResourceHelper.RegisterResourceProvider("D8F4D967-53DE-4db6-A43F-CAB97C40E8FF", resourceManager);
        }

        /// <summary>
        /// The empty body is intentional. Calling it forces the static constructor to run, which
        /// performs the resource registration before any lookup.
        /// </summary>
        internal static void Register()
        {
            //call static ctor of ModbusGlobalProvider
        }

        /// <summary>
        /// Gets the unique device type identifier of the <see cref="ModbusGlobalProvider"/>.
        /// </summary>
        public static readonly DeviceType DeviceType;

        /// <summary>
        /// Gets the device package identifiert.
        /// </summary>
        public static readonly PackageIdentifier PackageId;
    }
}
