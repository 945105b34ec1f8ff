/*
 * Holds the package's fixed system type, device type and package identifier. The static
 * constructor registers one shared ResourceManager under two provider keys, and the empty Register
 * method exists so a caller can force that constructor to run.
 */
using System;
using System.Resources;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Generic
{
    public static class GenericPackageGlobalProvider
    {
        public static readonly SystemType SystemType = new SystemType(new Guid("344a7d4b-a3c5-48bc-ba42-1f5bc96c7e42"));
        public static readonly DeviceType DeviceType = new DeviceType(new Guid("18190d59-c34b-4245-8e7d-d5e5fb40eaec"));
        public static readonly PackageIdentifier PackageId = PackageIdentifier.CreatePackageIdentifier(new Guid("0e2c271898e549cb85749adb035f7fc6"));
        

        static GenericPackageGlobalProvider()
        {
            // "System resource providers"
            var resourceManager = new ResourceManager(typeof(GenericPackageGlobalProvider));
            LantariaResourceHelper.RegisterResourceProvider("8bf15f87-510d-42fe-a82e-5bd7d24af974", resourceManager);
            LantariaResourceHelper.RegisterResourceProvider("e110a599-817b-45a7-804c-6770af089853", resourceManager);
        }

        /// <summary>
        /// Calling this touches the class, which runs the static constructor once beforehand.
        /// </summary>
        internal static void Register() { }
    }
}
