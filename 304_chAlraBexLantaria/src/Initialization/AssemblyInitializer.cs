/*
 * As this assembly's initializer, calls Register on DeviceType, PackageIdentifier and
 * DimensionIdentifier, in that order.
 */
namespace ch.AlraBex.Lantaria.Initialization {
    public class AssemblyInitializer : IAssemblyInitializer {
        public void InitializeAssembly() {
            DeviceType.Register();
            PackageIdentifier.Register();
            DimensionIdentifier.Register();
        }
    }
}
