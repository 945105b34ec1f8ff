/*
 * Keeps one in-memory HdfGeneralInformations record for the repository and writes it back to the
 * archive whenever it changes. The constructor loads the record from the archive. If loading
 * fails, it builds a default record instead and does not save it. Each property setter saves only
 * when the new value differs from the stored one. Import always saves, and Export hands out the
 * same live object that later saves write.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.GeneralInformation;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using System;
internal class HdfGeneralInformationsAccess : IHdfGeneralInformationsAccess
{
  private readonly HdfDataRepository _dataRepository;
  private readonly HdfGeneralInformations _generalInformations;
  /// <summary>
  /// A null stored zone reads as TimeZoneInfo.Local, but this fallback is not written back.
  /// </summary>
  public TimeZoneInfo CurrentTimeZone{get {return _generalInformations.TimeZone ?? TimeZoneInfo.Local;}set {if (!Equals(_generalInformations.TimeZone, value)){_generalInformations.TimeZone = value;SaveGeneralInformationsToDisk();}}}
  public DateTime LastKnownServerTime{get {return _generalInformations.LastKnownServerTime;}set {if (!Equals(_generalInformations.LastKnownServerTime, value)){_generalInformations.LastKnownServerTime = value;SaveGeneralInformationsToDisk();}}}
  /// <summary>
  /// The getter wraps the stored value in a new identifier on each call. The setter compares only
  /// the inner value, so setting an equal identifier skips the disk write.
  /// </summary>
  public LantariaConfigurationIdentifier ConfigurationIdentifier{get { return new LantariaConfigurationIdentifier(_generalInformations.ConfigurationIdentifier); }set{if (Equals(_generalInformations.ConfigurationIdentifier, value.ConfigurationIdentifier)){return;}_generalInformations.ConfigurationIdentifier = value.ConfigurationIdentifier;SaveGeneralInformationsToDisk();}}
  public HdfGeneralInformationsAccess(HdfDataRepository dataRepository){
  
  if (dataRepository == null){throw new ArgumentNullException("dataRepository");}
  _dataRepository = dataRepository;
  // The fallback record gets the local zone and the current time, but its ConfigurationIdentifier
  // keeps its default value, and nothing is written until a later change triggers a save.
  if (!HdfHelper.TryLoadPersistedObject<HdfGeneralInformations>(_dataRepository.FilesArchive, HdfGeneralInformationsProvider.GeneralInformationsFileName, HdfGeneralInformationsProvider.GeneralInformationsPersistanceManager, out _generalInformations))
{
    _generalInformations = new HdfGeneralInformations
    {
      TimeZone = TimeZoneInfo.Local,
      LastKnownServerTime = LantariaEnvironment.Instance.Now
    };
  }
  }

  public HdGeneralInformations Export(){
  // Returns the live instance, so any change the caller makes to it is saved on the next write.
  return _generalInformations;
}

public void Import(HdGeneralInformations generalInformations, DateTime creationTime){
  if (generalInformations == null)
  {
    throw new ArgumentNullException("generalInformations");
  }

  // Only the configuration identifier and time zone are copied, and LastKnownServerTime keeps its
  // local value.
  _generalInformations.ConfigurationIdentifier = generalInformations.ConfigurationIdentifier;
  _generalInformations.TimeZone = generalInformations.TimeZone;
  // Saves even when the imported values equal the current ones.
  SaveGeneralInformationsToDisk();
}

public void Dispose(){
}

private void SaveGeneralInformationsToDisk(){
  HdfHelper.SavePersistedObjectToDisk(_dataRepository.FilesArchive, HdfGeneralInformationsProvider.GeneralInformationsPersistanceManager, _generalInformations, HdfGeneralInformationsProvider.GeneralInformationsFileName);
}

}
