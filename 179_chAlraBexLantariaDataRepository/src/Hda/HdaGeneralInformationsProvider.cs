/*
 * Sets up, once in the static constructor, the shared objects used to persist the archive's
 * general information. These are a package identifier, a persistence manager that knows the
 * HdaGeneralInformations definition and registers the package for upgrades, the file name it is
 * stored under, and resource providers for two keys backed by this type's resources. The static
 * constructor runs before any of these fields is first used, so callers such as SaveToDisk need no
 * setup call.
 */
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Resources;
using System.Resources;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
    internal class HdaGeneralInformationsProvider
    {
        public static PackageIdentifier HdaGeneralInformationsPackageIdentifier;
        public static PersistanceManager GeneralInformationsPersistanceManager;
        public static string GeneralInformationsFileName;

        static HdaGeneralInformationsProvider()
        {
            HdaGeneralInformationsPackageIdentifier =
                PackageIdentifier.CreatePackageIdentifier(new System.Guid("{E9D24033-F76D-478E-ADAA-6050349E87B9}"));

            var resourceManager = new ResourceManager(
                typeof(HdaGeneralInformationsProvider));

            LantariaResourceHelper.RegisterResourceProvider(
                "BriletroLantariaDataRepositoryHdaName",
                resourceManager);
            LantariaResourceHelper.RegisterResourceProvider(
                "BriletroLantariaDataRepositoryHdaDescription",
                resourceManager);

            GeneralInformationsPersistanceManager =
                new PersistanceManager(nameof(GeneralInformationsPersistanceManager));
            GeneralInformationsFileName = "HdaGeneralInformations.xml";

            GeneralInformationsPersistanceManager.ElementDefinitionRegistry.RegisterDefinition(
                HdaGeneralInformations.PersistanceDefinition);

            GeneralInformationsPersistanceManager.UpgradeManager.RegisterPackageUpgrade(
                HdaGeneralInformationsPackageIdentifier);
        }
    }
}
