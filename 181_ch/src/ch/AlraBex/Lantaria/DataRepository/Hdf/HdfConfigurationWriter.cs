/*
 * Routes the Hd configuration writer's disk operations through HdfHelper by overriding the save
 * and remove steps, while the constructor passes its dependencies unchanged to the base class.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
  class HdfConfigurationWriter : HdConfigurationWriter, IHdfConfigurationWriter
  {
    public HdfConfigurationWriter(IFilesArchive filesArchive, IHdConfigurationFilesMapping configurationFilesMapping) : base(
      filesArchive, configurationFilesMapping)
    {
    }

    protected override void SaveConfigurationToDisk(IFilesArchive filesArchive, LantariaConfiguration configuration, string filePath)
    {
      // Passes the archive, the shared ConfigurationPersistanceManager instance, the configuration
      // and the target path to HdfHelper.
      HdfHelper.SavePersistedObjectToDiskWithBackup(filesArchive, ConfigurationPersistanceManager.Instance, configuration, filePath);
    }

    protected override void RemoveConfigurationFromDisk(IFilesArchive filesArchive, string filePath)
    {
      // Removal also goes through HdfHelper with the same archive, so saving and deleting use one
      // helper.
      HdfHelper.RemoveFileFromDisk(filesArchive, filePath);
    }
  }
}
