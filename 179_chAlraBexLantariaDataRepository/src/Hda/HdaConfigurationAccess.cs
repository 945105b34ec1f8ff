/*
 * Owns the configuration files mapping for one HdaDataRepository and hands out a reader and a
 * writer that share that mapping. The constructor either rebuilds the mapping by scanning the
 * archive, or loads the persisted mapping file and rebuilds when the file is missing, unparsable
 * or holds an entry with an empty Id. A rebuilt mapping is saved only when the archive is not
 * opened read-only. The reader and writer are created last and are both bound to the same mapping
 * instance. ResetAndInitializeFileMappings replaces all three together.
 */
using System;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.DataRepository.Hda;

internal class HdaConfigurationAccess : IHdaConfigurationAccess
{
    private readonly HdaDataRepository _dataRepository;
    private HdaConfigurationFilesMapping? _configurationFilesMapping;
    private HdaConfigurationReader _configurationReader;
    private HdaConfigurationWriter _configurationWriter;
    private static readonly Logger _logger = LoggerProvider.GetLogger ("HdaDataRepository - ConfigurationAccess");

    /// <summary>
    /// Constructor
    /// </summary>
    public HdaConfigurationAccess (HdaDataRepository dataRepository, bool enforceFilesMappingReset = false)
    {
        _dataRepository = dataRepository ?? throw new ArgumentNullException (nameof (dataRepository));
        // A forced reset ignores any persisted mapping file and rebuilds the mapping from the
        // configuration files found in the archive.
        if (enforceFilesMappingReset)
        {
            CreateNewFileMapping ();
        }
        else
        {
            // Set when the mapping had to be rebuilt, so that it is written back further down.
            bool save = false;
            // With no mapping file, the HdaConfigurationFilesMapping constructor scans the
            // configuration folder to rebuild the map. DataRepository is assigned so that
            // SaveModifications can reach the archive.
            if (!_dataRepository.FilesArchive.TryOpenFile (HdaConfigurationProvider.ConfigurationFilesMappingFileName, out var configurationFilesMappingStream, out _, true))
            {
                _configurationFilesMapping = new HdaConfigurationFilesMapping (dataRepository.FilesArchive)
                {
                    DataRepository = _dataRepository
                };
                save = true;
            }
            else
            {
                using var cfmStream = configurationFilesMappingStream;
                // Reset before loading so that a parse failure leaves null and lands in the
                // rebuild branch below.
                _configurationFilesMapping = null;
                try
                {
                    _configurationFilesMapping = HdaConfigurationProvider.ConfigurationFilesMappingPersistanceManager.Load<HdaConfigurationFilesMapping> (cfmStream, out _);
                }
                catch (XmlPersistanceParsingException ex)
                {
                    _logger.Information ("Cannot load CFM file -> generating a new one", ex);
                }
                // A loaded mapping is kept only if every revision entry has a non-empty Id, and it
                // then receives the repository reference that persistence does not restore. Any
                // other outcome replaces it with a freshly scanned mapping.
                if (_configurationFilesMapping is not null && _configurationFilesMapping.GetAllConfigurationFileMapping ().All (cfm => !cfm.Id.Equals (Guid.Empty)))
                {
                    _configurationFilesMapping.DataRepository = _dataRepository;
                }
                else
                {
                    CreateNewFileMapping ();
                    save = true;
                }

            }

            if (save)
            {
                // On a read-only archive the rebuilt mapping stays in memory only, so the file is
                // still absent and the mapping is rebuilt on the next construction.
                if (dataRepository.FilesArchive.FileAccess != System.IO.FileAccess.Read)
                {
                    _configurationFilesMapping.SaveModifications ();
                }
                else
                {
                    _logger.Information ("Mapping filename file for configurations is not found and it is not possible to save it in the direct mode. Default values are used. This is only valid when a single LANTARIA403 is connected with an LANTARIA S4");
                }
            }
        }
        _configurationWriter = new HdaConfigurationWriter (_dataRepository.FilesArchive, _configurationFilesMapping);
        // The identifier is passed as a delegate, so the reader fetches it from
        // GeneralInformationsAccess each time it calls it instead of capturing a value now.
        _configurationReader = new HdaConfigurationReader (() => _dataRepository.GeneralInformationsAccess.ConfigurationIdentifier,_dataRepository.FilesArchive, _configurationFilesMapping, _configurationWriter);
    }

    /// <inheritdoc/>
    public void ResetAndInitializeFileMappings ()
    {
        // The new mapping must exist before the writer and reader are rebuilt so both bind to it.
        // The old reader is disposed first; the old writer is just replaced.
        CreateNewFileMapping ();
        _configurationReader.Dispose ();
        _configurationWriter = new HdaConfigurationWriter (_dataRepository.FilesArchive, _configurationFilesMapping);
        _configurationReader = new HdaConfigurationReader (() => _dataRepository.GeneralInformationsAccess.ConfigurationIdentifier,_dataRepository.FilesArchive, _configurationFilesMapping, _configurationWriter);
    }

    IConfigurationReader IConfigurationAccess.GetReader ()
    {
        return GetReader ();
    }

    public IHdaConfigurationReader GetReader ()
    {
        return _configurationReader;
    }

    IConfigurationWriter IConfigurationAccess.GetWriter ()
    {
        return GetWriter ();
    }

    public  IHdaConfigurationWriter GetWriter ()
    {
        return _configurationWriter;
    }

    public void Dispose ()
    {
        // Disposes only the reader; the writer and the mapping are left as they are.
        _configurationReader.Dispose ();
    }

    private void CreateNewFileMapping ()
    {
        // Removing first ensures the save below starts from a fresh file. As in the constructor
        // path, a read-only archive keeps the mapping in memory only.
        bool writable = _dataRepository.FilesArchive.FileAccess != System.IO.FileAccess.Read;
        if (writable)
        {
            _dataRepository.FilesArchive.RemoveFile (HdaConfigurationProvider.ConfigurationFilesMappingFileName);
        }
        _configurationFilesMapping = new HdaConfigurationFilesMapping (_dataRepository.FilesArchive)
        {
            DataRepository = _dataRepository
        };
        if (writable)
        {
            _configurationFilesMapping.SaveModifications ();
        }
    }

}
