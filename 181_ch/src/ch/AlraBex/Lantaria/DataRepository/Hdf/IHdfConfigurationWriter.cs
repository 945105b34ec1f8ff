/*
 * Routes saving and deleting of configuration files through the HdfHelper routines. The base
 * writer gets the archive and file mapping and calls the two overridden hooks, which pass the
 * archive and path on to the helper.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hdf;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using static ch.AlraBex.Lantaria.DataRepository.Hdf.HdfHelper;

internal interface IHdfConfigurationWriter : IHdConfigurationWriter, IConfigurationWriter
{
    event EventHandler<ConfigurationWrittenEventArgs> ConfigurationWritten;
}

internal class HdfConfigurationWriter : HdConfigurationWriter, IHdfConfigurationWriter
{
    public HdfConfigurationWriter(
        IFilesArchive filesArchive,
        IHdConfigurationFilesMapping configurationFilesMapping)
        : base(filesArchive, configurationFilesMapping)
    {
    }

    protected override void SaveConfigurationToDisk(
        IFilesArchive filesArchive,
        LantariaConfiguration configuration,
        string filePath)
    {
        // Serializes through the shared persistence manager singleton, using the helper's
        // save-with-backup routine rather than a plain write.
        SavePersistedObjectToDiskWithBackup(
            filesArchive,
            ConfigurationPersistanceManager.Instance,
            configuration,
            filePath);
    }

    protected override void RemoveConfigurationFromDisk(IFilesArchive filesArchive, string filePath)
    {
        // Removal needs no serializer, only the archive and path.
        RemoveFileFromDisk(filesArchive, filePath);
    }
}
