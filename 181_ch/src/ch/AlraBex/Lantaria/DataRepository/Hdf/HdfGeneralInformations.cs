/*
 * Adds the last known server time to the shared general-information model and describes how the
 * record is persisted. The static constructor builds a persistence definition that adds one
 * DateTime property and passes in the base type's definition. Initialize makes a fresh record with
 * the local zone, the current time and a new configuration Guid, and writes it to the archive
 * before returning it.
 */
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Resources;
using System;
namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
  public class HdfGeneralInformations : HdGeneralInformations
  {
    /// <summary>
    /// Set once by the static constructor, and returned by ElementDefinition for every instance.
    /// </summary>
    public static PersistedElementDefinition<HdfGeneralInformations> PersistanceDefinition;
    public override IElementDefinition ElementDefinition {get {return PersistanceDefinition;}}
    public DateTime LastKnownServerTime{ get; set; }

    public static HdfGeneralInformations Initialize(HdfDataRepository dataRepository){
  var generalInformations = new HdfGeneralInformations
  {
    TimeZone = TimeZoneInfo.Local,
    LastKnownServerTime = LantariaEnvironment.Instance.Now,
    ConfigurationIdentifier = Guid.NewGuid()
  };

  // Saved before it is returned, so the archive already holds the new Guid when the caller gets
  // the object.
  HdfHelper.SavePersistedObjectToDisk(dataRepository.FilesArchive, HdfGeneralInformationsProvider.GeneralInformationsPersistanceManager, generalInformations, HdfGeneralInformationsProvider.GeneralInformationsFileName);

  return generalInformations;
}

static HdfGeneralInformations(){
  var name = "HdfGeneralInformations";
  IPropertyDefinition<HdfGeneralInformations>[] properties = new IPropertyDefinition<HdfGeneralInformations>[]{new ObjectDefinition<HdfGeneralInformations, DateTime>(LantariaStrings.LAST_KNOWN_TIME_PROPERTY, m => m.LastKnownServerTime, (m, v) => m.LastKnownServerTime = v, true)};
  // The factory lambda lets the persistence engine create an empty instance to fill while loading.
  PersistanceDefinition = new PersistedElementDefinition<HdfGeneralInformations>(name, properties, () => new HdfGeneralInformations(), HdGeneralInformations.PersistanceDefinition, null);
}

}
}
