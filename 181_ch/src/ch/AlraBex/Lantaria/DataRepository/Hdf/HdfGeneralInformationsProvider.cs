/*
 * Holds the static persistence setup for the general-information file: a package identifier, a
 * persistence manager and the file name. The static constructor runs before any of these fields is
 * first used. It registers resources, the HdfGeneralInformations definition and a package upgrade
 * on the manager, so loads and saves through the manager find the definition.
 */
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Resources;
using System;
using System.Resources;
namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
  internal class HdfGeneralInformationsProvider
  {
    public static PackageIdentifier HdfGeneralInformationsPackageIdentifier;
    public static PersistanceManager GeneralInformationsPersistanceManager;
    public static string GeneralInformationsFileName;
    static HdfGeneralInformationsProvider(){
  HdfGeneralInformationsPackageIdentifier = PackageIdentifier.CreatePackageIdentifier(new Guid("ADD44EED-B33C-4683-BA43-233145E0C1F6"));
  // The same resource manager is registered under both provider names.
  var resourceMgr = new ResourceManager(typeof (HdfGeneralInformationsProvider));
  LantariaResourceHelper.RegisterResourceProvider("HdfGeneralInformationsOMTypes", resourceMgr);
  LantariaResourceHelper.RegisterResourceProvider("HdfGeneralInformationsInterfaces", resourceMgr);
  GeneralInformationsPersistanceManager = new PersistanceManager("HdfGeneralInformationsPersistanceManager");
  GeneralInformationsFileName = "general.info.xml";
  // Reading HdfGeneralInformations.PersistanceDefinition runs that type's static constructor
  // first, so the definition is already built here.
  GeneralInformationsPersistanceManager.ElementDefinitionRegistry.RegisterDefinition(HdfGeneralInformations.PersistanceDefinition);
  GeneralInformationsPersistanceManager.UpgradeManager.RegisterPackageUpgrade(HdfGeneralInformationsPackageIdentifier);
}

}
}
