/*
 * Holds this package's identifier and, on first use, registers one resource manager under both the
 * identifier's string form and a fixed name. The empty Register method only forces that static
 * setup.
 */
using System.Resources;
using System;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public static class CommonGlobalProvider
    {
        public static readonly PackageIdentifier PackageId =
            PackageIdentifier.CreatePackageIdentifier(new Guid("ea9381f0-dfa3-44a8-98a6-16119fd622fa"));

        /// <summary>
        /// The PackageId field initializer runs before this body, so PackageId is already set when
        /// its string form is used below.
        /// </summary>
        static CommonGlobalProvider()
        {
            var resourceProvider = new ResourceManager(typeof(CommonGlobalProvider));
            LantariaResourceHelper.RegisterResourceProvider(PackageId.ToString(), resourceProvider);
            LantariaResourceHelper.RegisterResourceProvider("Lantaria.Common.Configuration", resourceProvider);
        }

        internal static void Register()
        {
        }
    }

}
