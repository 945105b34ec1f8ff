/*
 * Tracks which archive file holds each configuration revision and which revisions are currently
 * marked active and current. It also keeps nested mappings of the same type for gateways, keyed by
 * configuration identifier. The public constructor rebuilds the map by loading every configuration
 * file in a folder of the archive. The private one is used by the persistence manager, which then
 * fills the fields listed in PersistanceDefinition. Gateway methods look up the nested mapping and
 * delegate to its own SetConfiguration, TryGetConfigurationFileMapping and RemoveConfiguration.
 * SaveModifications writes the whole tree, nested gateway mappings included, as one mapping file,
 * so DataRepository must be set first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine;

namespace ch.AlraBex.Lantaria.DataRepository.Hda;

/// <summary>
/// This class allows to save and restore the configuration keys mapping in files
/// </summary>
public class HdaConfigurationFilesMapping: IDefinedObject, IHdConfigurationFilesMapping
{
    /// <summary>
    /// Four properties are persisted: both revision markers and the two dictionaries, with gateway
    /// values serialized recursively as this same type. Restored entries go through Dictionary.Add,
    /// so a duplicate key in the file throws. Loaded instances come from the private constructor
    /// and so have no files archive and no Folder.
    /// </summary>
    public static PersistedElementDefinition<HdaConfigurationFilesMapping> PersistanceDefinition = new ("ConfigurationFilesMapping", new IPropertyDefinition<HdaConfigurationFilesMapping>[] { 
        new ObjectDefinition<HdaConfigurationFilesMapping, int>("CurrentConfigurationRevision", m => m.CurrentConfigurationRevision, (m, v) => m.CurrentConfigurationRevision = v),
        new ObjectDefinition<HdaConfigurationFilesMapping, int>("ActiveConfigurationRevision", m => m.ActiveConfigurationRevision, (m, v) => m.ActiveConfigurationRevision = v),
        new DictionaryDefinition <HdaConfigurationFilesMapping, int, HdaConfigurationFileMapping> (
            "ConfigurationFileMappingByRevision",
            m => m._configurationFileMappingByRevision,
            (m, k, v) => m._configurationFileMappingByRevision.Add(k, v),
            (n, k) => n._configurationFileMappingByRevision.Remove(k)),
        new DictionaryDefinition <HdaConfigurationFilesMapping, LantariaConfigurationIdentifier, HdaConfigurationFilesMapping> (
            "GatewayConfigurationFileMappings",
            m => m._gatewayConfigurationFileMappings,
            (m, k, v) => m._gatewayConfigurationFileMappings.Add(k, v),
            (n, k) => n._gatewayConfigurationFileMappings.Remove(k)),
    }, () => new HdaConfigurationFilesMapping ());
    /// <summary>
    /// Used to take the last segment of a gateway folder path, which must parse as a Guid.
    /// </summary>
    private const char FOLDER_SEPARATOR = '/';

    /// <summary>
    /// Assigned by the owner after construction or loading; SaveModifications refuses to run while
    /// it is null.
    /// </summary>
    internal HdaDataRepository DataRepository { get; set; } = null!;
    private IFilesArchive _filesArchive;
    private static readonly Logger _logger = LoggerProvider.GetLogger ("HdaDataRepository - HdaConfigurationFilesMapping");

    /// <summary>
    /// Dictionary to save configuration files mapping by revision
    /// </summary>
    private readonly Dictionary<int, HdaConfigurationFileMapping> _configurationFileMappingByRevision = new ();

    /// <summary>
    /// Dictionary to save mapping of configuration files for gateways (LantariaConfigurations for the ImpactLogger)
    /// </summary>
    private readonly Dictionary<LantariaConfigurationIdentifier, HdaConfigurationFilesMapping> _gatewayConfigurationFileMappings = new ();

    /// <summary>
    /// Constructor used by the PersistanceManager<br />
    /// Do not use
    /// </summary>
    private HdaConfigurationFilesMapping ()
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="filesArchive">The archive used to access configuration files</param>
    public HdaConfigurationFilesMapping (IFilesArchive filesArchive, string? folder = null)
    {
        _filesArchive = filesArchive ?? throw new ArgumentNullException (nameof (filesArchive));
        Folder = folder ?? HdaConfigurationProvider.ConfigurationFilesDirectory;
        // -1 means no revision has that status. The markers are set before scanning so they stay
        // -1 when no loaded file is Active or Current.
        CurrentConfigurationRevision = -1;
        ActiveConfigurationRevision = -1;

        InitializeConfigurationFilesMapping ();
    }

    public bool TryGetConfigurationFileMapping (int revision, out IHdConfigurationFileMapping? configurationFileMapping)
    {
        HdaConfigurationFileMapping? internalConfigurationFileMapping;
        if (_configurationFileMappingByRevision.TryGetValue (revision, out internalConfigurationFileMapping))
        {
            configurationFileMapping = internalConfigurationFileMapping;
            return true;
        }

        configurationFileMapping = null;
        return false;
    }

    /// <summary>
    /// The file path is derived from the revision alone; for revision 5 it is Configs\Config5.xml.
    /// An existing entry for the same revision is replaced.
    /// </summary>
    public IHdConfigurationFileMapping? SetConfiguration (LantariaConfiguration configuration)
    {
        var result = new HdaConfigurationFileMapping (configuration, HdaConfigurationProvider.GetConfigurationFilePath (configuration.Revision));
        SetConfiguration (configuration, result);
        return result;
    }

    /// <summary>
    /// An unknown revision is ignored. The active check comes first, so the current marker is
    /// cleared only when the removed revision was not the active one.
    /// </summary>
    public void RemoveConfiguration (int revision)
    {
        if (_configurationFileMappingByRevision.TryGetValue (revision, out var configurationFileMapping))
        {
            _ = _configurationFileMappingByRevision.Remove (revision);
            if (ActiveConfigurationRevision == configurationFileMapping.Revision)
            {
                ActiveConfigurationRevision = -1;
            }
            else if (CurrentConfigurationRevision == configurationFileMapping.Revision)
            {
                CurrentConfigurationRevision = -1;
            }
        }
    }

    /// <summary>
    /// The mapping is serialized into a memory stream first, and the whole stream is then stored as
    /// the mapping file in the repository's archive.
    /// </summary>
    public void SaveModifications ()
    {
        if (DataRepository is null)
        {
            throw new InvalidOperationException ("The DataRepository is null. Cannot save the modifications.");
        }

        using var ms = new Aethon.IO.SmallBlockMemoryStream ();
        HdaConfigurationProvider.ConfigurationFilesMappingPersistanceManager.Save (ms, this);
        DataRepository.FilesArchive.SetFile (HdaConfigurationProvider.ConfigurationFilesMappingFileName, ms, false);
    }

    public IHdConfigurationFileMapping[] GetAllConfigurationFileMapping ()
    {
        // Returns a new array, so later changes to the mapping do not affect it.
        return _configurationFileMappingByRevision.Values.Cast<IHdConfigurationFileMapping> ().ToArray ();
    }

    public IHdConfigurationFileMapping[] GetAllConfigurationFileMappingForGateway (LantariaConfigurationIdentifier configurationIdentifier)
    {
        // An unknown gateway yields an empty array, not null.
        if (!_gatewayConfigurationFileMappings.TryGetValue (configurationIdentifier, out var gatewayMapping))
        {
            return Array.Empty<IHdConfigurationFileMapping> ();
        }

        return gatewayMapping.GetAllConfigurationFileMapping ();
    }

    public IHdConfigurationFileMapping SetGatewayConfiguration (LantariaConfigurationIdentifier configurationIdentifier, LantariaConfiguration configuration)
    {
        // A gateway seen for the first time gets a nested mapping from the parameterless
        // constructor, so it scans nothing and has no folder or archive. Nothing is saved here;
        // SaveModifications must be called to persist the change.
        if (!_gatewayConfigurationFileMappings.TryGetValue (configurationIdentifier, out var gatewayMapping))
        {
            gatewayMapping = new HdaConfigurationFilesMapping ();
            _gatewayConfigurationFileMappings.Add (configurationIdentifier, gatewayMapping);
        }

        // Gateway files sit in a subfolder named after the identifier, e.g.
        // Configs/<identifier>/Config3.xml for revision 3.
        var result = new HdaConfigurationFileMapping (configuration, HdaConfigurationProvider.GetGatewayConfigurationFilePath(configurationIdentifier, configuration.Revision));
        gatewayMapping.SetConfiguration (configuration, result);

        return result;
    }

    public bool TryRemoveGatewayConfiguration (LantariaConfigurationIdentifier configurationIdentifier, int revision, out IHdConfigurationFileMapping? hdConfigurationFileMapping)
    {
        if (!_gatewayConfigurationFileMappings.TryGetValue (configurationIdentifier, out var gatewayMapping))
        {
            hdConfigurationFileMapping = null;
            return false;
        }

        // When the revision is missing, the out value is already null from the lookup. The gateway
        // entry itself stays even once its last revision is removed.
        if (!gatewayMapping.TryGetConfigurationFileMapping (revision, out hdConfigurationFileMapping))
        {
            return false;
        }

        gatewayMapping.RemoveConfiguration (revision);
        return true;
    }

    public bool TryGetGatewayConfigurationFileMapping (LantariaConfigurationIdentifier configurationIdentifier, int revision, out IHdConfigurationFileMapping? configurationFileMapping)
    {
        if (!_gatewayConfigurationFileMappings.TryGetValue (configurationIdentifier, out var gatewayMapping))
        {
            configurationFileMapping = null;
            return false;
        }

        if (!gatewayMapping.TryGetConfigurationFileMapping (revision, out var gatewayConfigurationFileMapping))
        {
            configurationFileMapping = null;
            return false;
        }

        configurationFileMapping = gatewayConfigurationFileMapping;
        return true;
    }

    public bool TryGetLastGatewayConfigurationFileMapping (LantariaConfigurationIdentifier configurationIdentifier, out IHdConfigurationFileMapping? configurationFileMapping)
    {
        configurationFileMapping = null;
        // Any() guards Max, which throws on an empty sequence. For revisions {2, 7, 4} the mapping
        // for 7 is returned.
        return _gatewayConfigurationFileMappings.TryGetValue (configurationIdentifier, out var gatewayMapping) && gatewayMapping.Revisions.Any () && gatewayMapping.TryGetConfigurationFileMapping (gatewayMapping.Revisions.Max (), out configurationFileMapping);
    }

    public IEnumerable<int> GetGatewayConfigurationRevisions (LantariaConfigurationIdentifier configurationIdentifier)
    {
        return _gatewayConfigurationFileMappings.TryGetValue (configurationIdentifier, out var gatewayMapping) ? gatewayMapping.Revisions : Enumerable.Empty<int> ();
    }

    public int CurrentConfigurationRevision { get; private set; }
    public int ActiveConfigurationRevision { get; private set; }
    /// <summary>
    /// Both properties return copies of the keys, so callers can enumerate them while the
    /// dictionaries change.
    /// </summary>
    public IEnumerable<int> Revisions => _configurationFileMappingByRevision.Keys.ToArray ();
    public IEnumerable<LantariaConfigurationIdentifier> Gateways => _gatewayConfigurationFileMappings.Keys.ToArray ();

    /// <summary>
    /// Replaces any entry with the same revision. Only Active or Current status moves a marker, so
    /// re-setting the active revision with another status leaves ActiveConfigurationRevision
    /// pointing at it.
    /// </summary>
    private void SetConfiguration (LantariaConfiguration configuration, HdaConfigurationFileMapping configurationFileMapping)
    {
        if (_configurationFileMappingByRevision.ContainsKey (configuration.Revision))
        {
            _ = _configurationFileMappingByRevision.Remove (configuration.Revision);
        }

        _configurationFileMappingByRevision.Add (configuration.Revision, configurationFileMapping);

        switch (configuration.Status)
        {
            case ConfigurationStatus.Active:
                ActiveConfigurationRevision = configuration.Revision;
                break;
            case ConfigurationStatus.Current:
                CurrentConfigurationRevision = configuration.Revision;
                break;
            case ConfigurationStatus.None:
            case ConfigurationStatus.Archived:
            case ConfigurationStatus.Inactive:
            default:
                break;
        }
    }

    private void InitializeConfigurationFilesMapping ()
    {
        _logger.Debug ("Initializing ConfigurationFilesMapping...");

        // The folder is created before it is listed.
        _filesArchive.CreateDirectory(Folder);

        var filesList = HdaHelper.GetFilteredFilesList (_filesArchive.GetFilesList (Folder, false));
        foreach (var configurationFile in filesList)
        {
            // Files that fail to load are logged and skipped rather than aborting the scan.
            if (!HdaHelper.TryLoadPersistedObject<LantariaConfiguration> (_filesArchive, configurationFile, ConfigurationPersistanceManager.Instance, out var config))
            {
                _logger.Warning ($"Cannot load configuration file: \"{configurationFile}\", ignoring it ...");
                continue;
            }

            // If several files carry the same status, the last one read sets the marker.
            switch (config.Status)
            {
                case ConfigurationStatus.Active:
                    ActiveConfigurationRevision = config.Revision;
                    break;
                case ConfigurationStatus.Current:
                    CurrentConfigurationRevision = config.Revision;
                    break;
                case ConfigurationStatus.Archived:
                case ConfigurationStatus.None:
                case ConfigurationStatus.Inactive:
                default:
                    break;
            }

            // Uses Add, so two files reporting the same revision make the scan throw.
            _configurationFileMappingByRevision.Add (config.Revision, new HdaConfigurationFileMapping (config, configurationFile));
            _logger.Information ($"Mapping found for the configuration: \"{configurationFile}\"");
        }

        // Only the top-level configuration folder looks for gateway subfolders. Each nested
        // mapping has a different Folder, so the scan goes one level deep.
        if (Folder == HdaConfigurationProvider.ConfigurationFilesDirectory)
        {
            var folderList = _filesArchive.GetDirectoriesList (Folder, false);
            foreach (var folder in folderList)
            {
                // The nested mapping is built, and its folder scanned, before the name is parsed.
                // A subfolder whose last segment is not a Guid is scanned and then discarded.
                var gatewayMapping = new HdaConfigurationFilesMapping (_filesArchive, folder);
                if (Guid.TryParse (folder.Split (FOLDER_SEPARATOR).Last (), out var configurationIdentifier))
                {
                    _gatewayConfigurationFileMappings.Add (new LantariaConfigurationIdentifier (configurationIdentifier, true), gatewayMapping);
                }
            }
        }
    }

    /// <inheritdoc/>
    public string Folder { get; }

    /// <inheritdoc/>
    public IElementDefinition ElementDefinition => PersistanceDefinition;
}
