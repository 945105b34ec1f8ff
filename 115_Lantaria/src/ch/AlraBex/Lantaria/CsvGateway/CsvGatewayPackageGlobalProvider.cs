using System;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.CsvGateway
{
    /// <summary>
    /// Central provider for globally unique elements of the package.
    /// </summary>
    public static class CsvGatewayPackageGlobalProvider
    {
        /// <summary>The package identifier of the assembly.</summary>
        // ReSharper disable once InconsistentNaming
        public static readonly PackageIdentifier PackageId =
            PackageIdentifier.CreatePackageIdentifier(new Guid("4b49e082-7f2c-48ea-94a3-b62556082cfc"));

        /// <summary>
        /// Fixed identifier; persisted configuration refers to this value, so changing it detaches
        /// existing devices.
        /// </summary>
        public static readonly DeviceType DeviceType = new DeviceType(System.Guid.Parse("{FA7FBA97-516F-4739-B8E1-52D0C58E06D0}"));
        
        /// <remarks>
        /// Do not remove registration code to allow the assembly to be "activated" from the outside.  
        /// </remarks>
        static CsvGatewayPackageGlobalProvider()
        {
            // One resource manager serves both names below, so lookups under either key resolve to
            // the same resources.
            var provider = new System.Resources.ResourceManager(typeof(CsvGatewayPackageGlobalProvider));

            // The same provider is registered under two keys, so lookups by either name find these
            // resources.
            LantariaResourceHelper.RegisterResourceProvider("ch.AlraBex.Lantaria.Csv.CsvGateway", provider);
            LantariaResourceHelper.RegisterResourceProvider("ch.AlraBex.Lantaria.CsvGateway", provider);
        }

        /// <summary>
        /// Registers the resources of the assembly upon first call.
        /// </summary>
        internal static void Register()
        {
            //empty but needed to force static code analysis
        }
    }
}
