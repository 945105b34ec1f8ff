/*
 * Holds the package identifier and, in its static constructor, registers this assembly's resource
 * manager under the configuration namespace name.
 */
using System;
using System.Resources;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.BasicMath
{

    public static class GlobalProvider
    {

        public static readonly PackageIdentifier PackageId;

        static GlobalProvider() {
            PackageId = PackageIdentifier.CreatePackageIdentifier(new Guid("2DF53B0D-38B0-44D0-B85F-FF76748F59D8"));
            var resourceManager = new ResourceManager(typeof(GlobalProvider));
            LantariaResourceHelper.RegisterResourceProvider(ConfigurationNameSpaceProvider.NamespaceName, resourceManager);
        }

        /// <summary>
        /// Calling this empty method forces the static constructor to run, so the identifier and
        /// resources are set up before use.
        /// </summary>
        internal static void Register() {
        }
    }
}
