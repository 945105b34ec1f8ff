using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.DataRepository.Hd.StatesAccess.FilesAccess;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

/// <summary>
/// Defines a mapping between files on a files archive and a set of states.
/// Initializes the files mapping on archive on creation.
/// </summary>
public class HdStatesFilesMapping : HdBaseFilesMapping, IDefinedObject, IDefinitionCapableObject, IHdStatesFilesMapping, IHdBaseFilesMapping
{
    /// <summary>
    /// The action called by the HDMBweb App to save files mappings changes to the HD files archive
    /// </summary>
    public Action<IFilesArchive, HdStatesFilesMapping> FilesMappingPersister { get; set; }

    /// <summary>
    /// States provider (for registering log messages to the adequate error logger)
    /// </summary>
    private readonly HdStatesProvider _statesProvider;

    /// <summary>
    ///     Flags if the files mapping revisions have been initialized for the loaded files.
    /// </summary>
    private bool _filesMappingRevisionsInitialized;

    /// <summary>
    /// Logger
    /// </summary>
    private static readonly Logger _logger;

    /// <summary>
    /// Persistence definition of the states files mapping
    /// </summary>
    public static PersistedElementDefinition<HdStatesFilesMapping> PersistanceDefinition;

    /// <summary>
    /// Files mapping by state entity identifier
    /// </summary>
    private readonly Dictionary<HdStateEntityIdentifier, HdFilesMapping> _filesMappingByEntity = new();

    /// <summary>
    ///     List of files mappings
    /// </summary>
    public override IEnumerable<IHdFileMapping> FileMappings
    {
        get
        {
            lock (_filesMappingByEntity)
            {
                // Materialized inside the lock so callers never enumerate the dictionary while
                // another thread changes it.
                return _filesMappingByEntity
                    .SelectMany(m => m.Value.FileMappings)
                    .Distinct()
                    .OrderBy(m => m.TimeRangeFrom)
                    .ToArray();
            }
        }
    }

    /// <summary>
    /// Element definition used for persistence
    /// </summary>
    public IElementDefinition ElementDefinition => PersistanceDefinition;

    static HdStatesFilesMapping()
    {
        _logger = LoggerProvider.GetLogger("HdStatesFilesMapping");

        var definitionName = "HdStatesFilesMapping";
        var propertyDefinitions = new IPropertyDefinition<HdStatesFilesMapping>[]
        {
            new DictionaryDefinition<HdStatesFilesMapping, HdStateEntityIdentifier, HdFilesMapping>(
                "FilesMappingByEntity",
                m => m._filesMappingByEntity,
                (m, k, v) => m._filesMappingByEntity.Add(k, v),
                (n, k) => n._filesMappingByEntity.Remove(k))
        };

        // Deserialized instances always use the shared provider instance, not the one of the
        // caller.
        PersistanceDefinition = new PersistedElementDefinition<HdStatesFilesMapping>(
            definitionName,
            propertyDefinitions,
            () => new HdStatesFilesMapping(HdStatesProvider.Instance),
            null,
            null);
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public HdStatesFilesMapping(HdStatesProvider statesProvider)
    {
        // A mapping created by the persistence factory is filled through the dictionary setter
        // afterwards, so revisions are copied from the entity keys on first use.
        _filesMappingRevisionsInitialized = false;

        _statesProvider = statesProvider;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="filesArchive">Files archive (in memory or HD)</param>
    /// <param name="timestampToApplyToLeftoverStates">Timestamp that should be applied to files mapping data entries with both timestamps being default.
    ///     This may be null if the corresponding functionality shall not be executed.</param>
    public HdStatesFilesMapping(IFilesArchive filesArchive, DateTime? timestampToApplyToLeftoverStates, HdStatesProvider statesProvider) : base(filesArchive)
    {
        _statesProvider = statesProvider;

        InitializeFilesMapping(timestampToApplyToLeftoverStates);
        // Revisions are taken from the file headers during the scan, so the deferred revision pass
        // is marked done and never overwrites them.
        _filesMappingRevisionsInitialized = true;
    }

    /// <summary>
    /// Gets all files mapping corresponding to the specified revision
    /// </summary>
    /// <param name="revision">The revision (configuration nodes' revision)</param>
    public IEnumerable<IHdFileMapping> GetFilesMapping(int revision)
    {
        InitializeFilesMappingRevisions();

        lock (_filesMappingByEntity)
        {
            // Like the other queries this result is materialized inside the lock, so the caller
            // never enumerates the dictionary while another thread changes it.
            return _filesMappingByEntity
                .Where(m => m.Key.ConfigurationNodeRevision.Equals(revision))
                .SelectMany(m => m.Value.FileMappings)
                .ToArray();
        }
    }

    public void SetMappingInformation(IHdFileMapping fileMapping, Guid configurationNodeId, int configurationNodeRevision, DateTime timeStampBegin, DateTime timeStampEnd)
    {
        InitializeFilesMappingRevisions();

        if (fileMapping is not HdFileMapping hdFileMapping)
        {
            throw new ArgumentException("HDMB files mapping need to be of type HdFileMapping", nameof(fileMapping));
        }

        lock (_filesMappingByEntity)
        {
            var key = new HdStateEntityIdentifier(configurationNodeId, configurationNodeRevision);

            // Search for files mapping
            if (!_filesMappingByEntity.TryGetValue(key, out var entityMapping))
            {
                entityMapping = new HdFilesMapping();
                _filesMappingByEntity.Add(key, entityMapping);
            }

            // Only the last mapping is compared, so adding the same mapping twice in a row to an
            // entity is avoided, but a repeat separated by another mapping is added again.
            var previousMappingOfEntity = entityMapping.FileMappings.LastOrDefault();
            if (previousMappingOfEntity == null || !previousMappingOfEntity.Equals(hdFileMapping))
            {
                entityMapping.AddFileMapping(hdFileMapping);
            }
            // Timestamps are set even when the mapping was already present, so calling again
            // updates the range in place.
            hdFileMapping.TimeRangeFrom = timeStampBegin;
            hdFileMapping.TimeRangeTo = timeStampEnd;
        }
    }

    public void SetMappingInformation(IHdFileMapping fileMapping, DateTime timeStampBegin, DateTime timeStampEnd)
    {
        InitializeFilesMappingRevisions();

        if (fileMapping is not HdFileMapping hdFileMapping)
        {
            throw new ArgumentException("HDMB files mapping need to be of type HdFileMapping", nameof(fileMapping));
        }

        // No lock is taken here; only the mapping object itself is changed, not the dictionary.
        hdFileMapping.TimeRangeFrom = timeStampBegin;
        hdFileMapping.TimeRangeTo = timeStampEnd;
    }

    public void ClearMappingTimestamps(IHdFileMapping fileMappingToClear)
    {
        InitializeFilesMappingRevisions();

        if (fileMappingToClear is not HdFileMapping hdFileMappingToClear)
        {
            throw new ArgumentException("HDMB files mapping need to be of type HdFileMapping", nameof(fileMappingToClear));
        }

        hdFileMappingToClear.ResetFromTo();
    }

    /// <summary>
    /// Tries to get files mapping corresponding to the specified file type id
    /// </summary>
    /// <param name="fileTypeIdentifier">The file type identifier</param>
    /// <param name="fileMappings">Output: The result list of corresponding files mapping</param>
    /// <returns></returns>
    public bool TryGetFilesMappingsByFileType(Guid fileTypeIdentifier, out IEnumerable<IHdFileMapping> fileMappings)
    {
        InitializeFilesMappingRevisions();

        lock (_filesMappingByEntity)
        {
            // Materialized inside the lock; Any() below and the caller's enumeration only read
            // the resulting array.
            fileMappings = _filesMappingByEntity
                .SelectMany(p => p.Value.FileMappings)
                .Where(m => m.FileTypeIdentifier.Equals(fileTypeIdentifier)).Distinct()
                .ToArray();
        }

        return fileMappings.Any();
    }

    /// <summary>
    /// Tries to get files mapping corresponding to the specified Configuration Node Id
    /// </summary>
    /// <param name="stateEntityId">The entity identifier</param>
    /// <param name="fileMappings">Output: The result list of corresponding files mapping</param>
    /// <returns></returns>
    public bool TryGetFilesMappingsByEntity(Guid stateEntityId, out IEnumerable<IHdFileMapping> fileMappings)
    {
        InitializeFilesMappingRevisions();

        lock (_filesMappingByEntity)
        {
            fileMappings = _filesMappingByEntity
                .Keys
                .Where(i => i.ConfigurationNodeId == stateEntityId)
                .SelectMany(i => _filesMappingByEntity[i].FileMappings)
                .ToArray();
            return fileMappings.Any();
        }
    }

    /// <summary>
    /// Tries to get files mapping corresponding to the specified configuration revision
    /// </summary>
    /// <param name="revision">The configuration revision</param>
    /// <param name="fileMappings">Output: The result list of corresponding files mapping</param>
    public bool TryGetFileMappingsByRevision(int revision, out IEnumerable<IHdFileMapping> fileMappings)
    {
        InitializeFilesMappingRevisions();

        lock (_filesMappingByEntity)
        {
            fileMappings = _filesMappingByEntity
                .Where(c => c.Key.ConfigurationNodeRevision == revision)
                .SelectMany(v => v.Value.FileMappings)
                .ToList();
        }

        return fileMappings.Any();
    }

    /// <summary>
    /// Creates a files mapping
    /// </summary>
    /// <param name="fileDefinition">The file definition</param>
    /// <param name="filePath">The relative file path</param>
    /// <param name="configurationNodesRevision">Revision number for file mapping.</param>
    public IHdFileMapping CreateFileMapping(string filePath, IHdStatesFileDefinition fileDefinition, int configurationNodesRevision, string variableSizeDataFilePath)
    {
        InitializeFilesMappingRevisions();

        return new HdFileMapping(filePath, fileDefinition.FileContentIdentifier.Identifier, fileDefinition.CurrentFileVersion, variableSizeDataFilePath, configurationNodesRevision);
    }

    /// <summary>
    ///     Gets the content GroupName of the specified file
    /// </summary>
    /// <returns></returns>
    public bool TryGetGroupName(IHdFileMapping hdFileMapping, out string groupName)
    {
        InitializeFilesMappingRevisions();

        return HdStatesProvider.TryGetFileStatesGroupName(hdFileMapping.FilePath, out groupName);
    }

    public void RemoveFileMapping(IHdFileMapping filesMappingsToRemove)
    {
        InitializeFilesMappingRevisions();

        // Get the Hard disk files mapping
        if (filesMappingsToRemove is not HdFileMapping hdFileMapping)
        {
            throw new ArgumentException("HDMB files mapping need to be of type HdFileMapping", nameof(filesMappingsToRemove));
        }

        lock (_filesMappingByEntity)
        {
            // Remove fromm all entities
            foreach (var entityMapping in _filesMappingByEntity.Values)
            {
                // A mapping can belong to several entities, so it is removed from each; entities
                // left with no mappings keep their dictionary entry.
                entityMapping.RemoveFileMapping(hdFileMapping);
            }
        }
    }

    /// <summary>
    ///     Sends the files mapping modifications to the files archive
    /// </summary>
    public void SaveModifications()
    {
        InitializeFilesMappingRevisions();

        // Both checks throw instead of logging, unlike a failing persister, so a mapping built by
        // the provider-only constructor, which has no archive, cannot be saved.
        if (FilesMappingPersister == null)
        {
            throw new InvalidOperationException("HdStatesFilesMapping.FilesMappingPersister is not assigned");
        }

        if (FilesArchive == null)
        {
            throw new InvalidOperationException("Trying to save files mapping into files archive but no internal files archive is registered");
        }

        try
        {
            // Failures of the persister are logged and swallowed, so callers are not told that
            // saving failed.
            FilesMappingPersister.Invoke(FilesArchive, this);
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Failed to call 'FilesMappingPersister'");
        }
    }

    /// <summary>
    /// Builds the files mapping relatively to the HD Archive access
    /// </summary>
    /// <param name="timestampToApplyToLeftoverStates">Timestamp that should be applied to files mapping data entries with both timestamps being default.
    ///     This may be null if the corresponding functionality shall not be executed.</param>
    private void InitializeFilesMapping(DateTime? timestampToApplyToLeftoverStates)
    {
        _logger.Debug("Building HD state files mapping");

        // check if the HD Files folder exists
        _statesProvider.CreateFolderIfNeeded(FilesArchive);

        // Walk the HD files
        lock (_filesMappingByEntity)
        {
            // Walk the HD files
            // GetStatesFiles() returns states files sorted by their ascending configuration node revision
            foreach (var statesInfo in _statesProvider.GetStatesFiles(FilesArchive))
            {
                var lastDefaultTimestampPosition = -1L;

                // Try to open the file
                if (FilesArchive.TryOpenFile(statesInfo.StandardFileName, out var filesArchiveStream, out _, false))
                {
                    var filesMappingIsDeleted = false;
                    var filesMappingIsCorrupted = false;

                    HdStatesHeader fileHeaderInformation = null;

                    IEnumerable<HdStateEntityIdentifier> entitiesOfFilesMapping = null;
                    try
                    {
                        // check if stream length is at least greater than start position: header information + start log position
                        // so that file has at least one log row
                        if (filesArchiveStream.Length < HdStatesProvider.StatesFileDefinition.FileHeaderInformation.HeaderSize + HdStatesFile.RowSize)
                        {
                            filesMappingIsDeleted = true;
                        }

                        if (!filesMappingIsDeleted)
                        {
                            using var binaryReader = new BinaryReader(filesArchiveStream, Encoding.UTF8, true);
                            using var binaryWriter = new BinaryWriter(filesArchiveStream, Encoding.UTF8, true);

                            // Read the header, or initialize it if the provided file doesn't contain some
                            if (!HdStatesFileHeaderInformation.TryReadHeader(binaryReader, out fileHeaderInformation))
                            {
                                _logger.Error("Cannot read header of states file {0}, file will be considered as corrupted", statesInfo.StandardFileName);
                                filesMappingIsCorrupted = true;
                            }

                            if (!filesMappingIsCorrupted)
                            {
                                if (!HdStatesProvider.StatesFileDefinition.FileContentIdentifier.Identifier.Equals(fileHeaderInformation.FileTypeIdentifier))
                                {
                                    _logger.Error("Invalid file content identifier of file mapping file {0}, file will be considered as corrupted", statesInfo.StandardFileName);
                                    filesMappingIsCorrupted = true;
                                }
                                if (!filesMappingIsCorrupted)
                                {
                                    // Files with a different major version are kept and mapped
                                    // with their header values unchanged, without reading their
                                    // rows or entities; entitiesOfFilesMapping then stays null and
                                    // the file is registered to no entity.
                                    if (HdStatesProvider.StatesFileDefinition.CurrentFileVersion.Major == fileHeaderInformation.FileVersion.Major)
                                    {
                                        if (ReadRowsInformationAndUpdateLeftovers(binaryReader, binaryWriter, filesArchiveStream.Length, timestampToApplyToLeftoverStates, statesInfo.ConfigurationRevision, out var minTimestamp, out var maxTimestamp, out entitiesOfFilesMapping, out lastDefaultTimestampPosition))
                                        {
                                            // The header is rewritten only when the row scan gives
                                            // a different range, avoiding a write on unchanged
                                            // files.
                                            if (fileHeaderInformation.OldestDataTimestamp != minTimestamp || fileHeaderInformation.NewestDataTimestamp != maxTimestamp)
                                            {
                                                // Some logs were updated into header information.
                                                // Rewrite it
                                                filesArchiveStream.Seek(0, SeekOrigin.Begin);

                                                fileHeaderInformation.OldestDataTimestamp = minTimestamp;
                                                fileHeaderInformation.NewestDataTimestamp = maxTimestamp;

                                                HdStatesFileHeaderInformation.WriteHeader(binaryWriter, fileHeaderInformation);
                                            }

                                        }
                                        else
                                        {
                                            // Consider file corrupted
                                            filesMappingIsCorrupted = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        if (filesArchiveStream != null)
                        {
                            if (lastDefaultTimestampPosition > -1)
                            {
                                // Truncation happens in finally, before disposal, so the trailing
                                // default rows are cut even when the header checks later mark the
                                // file as corrupted.
                                filesArchiveStream.SetLength(lastDefaultTimestampPosition);
                            }
                            // else : lastDefaultTimestampPosition == -1 => keep file as is
                            filesArchiveStream.Dispose();
                        }
                    }

                    if (filesMappingIsDeleted)
                    {
                        // Remove the states file
                        FilesArchive.RemoveFile(statesInfo.StandardFileName);
                    }
                    else if (filesMappingIsCorrupted)
                    {
                        // Remove the files mapping as invalid
                        MoveCorruptedFile(statesInfo.StandardFileName);
                    }
                    else
                    {
                        // Built once and shared: the same instance is added to every entity found
                        // in the file, which is why FileMappings and the type query apply
                        // Distinct.
                        var fileMappingContent = new HdFileMapping(statesInfo.StandardFileName, fileHeaderInformation.FileTypeIdentifier, fileHeaderInformation.FileVersion, fileHeaderInformation.Revision)
                        {
                            TimeRangeFrom = fileHeaderInformation.OldestDataTimestamp,
                            TimeRangeTo = fileHeaderInformation.NewestDataTimestamp
                        };

                        // Register the actual files mapping to all entities referenced by the files mapping
                        if (entitiesOfFilesMapping != null)
                        {
                            foreach (var entityIdentifier in entitiesOfFilesMapping)
                            {
                                // Search for files mapping
                                if (!_filesMappingByEntity.TryGetValue(entityIdentifier, out var entityMapping))
                                {
                                    entityMapping = new HdFilesMapping();
                                    _filesMappingByEntity.Add(entityIdentifier, entityMapping);
                                }
                                entityMapping.AddFileMapping(fileMappingContent);
                            }
                        }

                        _logger.Trace("Got state file on disk: {0}", statesInfo.StandardFileName);
                    }
                }
                else
                {
                    // A file that cannot be opened is only logged; it is neither removed nor moved
                    // and gets no mapping.
                    _logger.Error("Failed to open state file {0}", statesInfo.StandardFileName);
                }
            }
        }
    }

    /// <summary>
    ///     Initializes the revisions of the files mappings.
    /// </summary>
    private void InitializeFilesMappingRevisions()
    {
        // Nothing to do if already done
        if (!_filesMappingRevisionsInitialized)
        {
            lock (_filesMappingByEntity)
            {
                // Assign the entity revision to each of its files mappings
                foreach (var entityEntry in _filesMappingByEntity)
                {
                    foreach (HdFileMapping fileMapping in entityEntry.Value.FileMappings)
                    {
                        // The key's revision is authoritative; a mapping shared by entities of
                        // different revisions ends up with the revision of the last one
                        // enumerated.
                        fileMapping.Revision = entityEntry.Key.ConfigurationNodeRevision;
                    }
                }

                // Remember that revisions have been initialized
                _filesMappingRevisionsInitialized = true;
            }
        }
    }

    private static bool ReadRowsInformationAndUpdateLeftovers(BinaryReader binaryReader, BinaryWriter binaryWriter, long fileStreamLength, DateTime? timestampToApplyToLeftoverStates, int revision,
        out DateTime minTimestamp, out DateTime maxTimestamp,
        out IEnumerable<HdStateEntityIdentifier> stateEntityIdentifiers,
        out long positionOfLastDefaultTimestamp)
    {
        // Start at the opposite extremes so the first valid row sets both bounds; if no row is
        // valid they stay at these extremes and the method returns false.
        minTimestamp = DateTime.MaxValue;
        maxTimestamp = DateTime.MinValue;
        positionOfLastDefaultTimestamp = -1;

        var allEntriesAreDefault = true;
        long totalDataSize = HdStatesProvider.StatesFileDefinition.FileHeaderInformation.HeaderSize;

        binaryReader.BaseStream.Position = totalDataSize;
        var entities = new HashSet<HdStateEntityIdentifier>();
        // Only whole rows are read; a trailing partial row shorter than RowSize is never visited.
        while (totalDataSize + HdStatesFile.RowSize <= fileStreamLength)
        {
            var currentEntryDataSize = 0;
            try
            {
                var subEntryEntityDefinitionIsCorrupted = false;

                if (!HdHelper.TryDeserializeDateTime(binaryReader, out var timestampFrom))
                {
                    _logger.Error($"Cannot deserialize timestamp from {binaryReader.BaseStream.Position - sizeof(long)}");
                    subEntryEntityDefinitionIsCorrupted = true;
                }
                currentEntryDataSize += sizeof(long);
                if (!HdHelper.TryDeserializeDateTime(binaryReader, out var timestampTo))
                {
                    _logger.Error($"Cannot deserialize timestamp from {binaryReader.BaseStream.Position - sizeof(long)}");
                    subEntryEntityDefinitionIsCorrupted = true;
                }
                currentEntryDataSize += sizeof(long);
                if (!HdHelper.TryDeserializeGuid(binaryReader, out var stateEntityConfigurationNodeId))
                {
                    _logger.Error($"Cannot deserialize configuration node id from {binaryReader.BaseStream.Position - sizeof(long) * 2}");
                    subEntryEntityDefinitionIsCorrupted = true;
                }
                currentEntryDataSize += sizeof(long) * 2;
                if (!HdHelper.TryDeserializeGuid(binaryReader, out var stateEntitySubEntityIndex))
                {
                    _logger.Error($"Cannot deserialize sub entity index from {binaryReader.BaseStream.Position - sizeof(long) * 2}");
                    subEntryEntityDefinitionIsCorrupted = true;
                }
                currentEntryDataSize += sizeof(long) * 2;

                // A row with any field that could not be read is skipped, but the loop continues
                // with the next row.
                if (subEntryEntityDefinitionIsCorrupted)
                {
                    // Next row
                    continue;
                }

                // Check if default timestamp was written or if it's the end of recording
                if (timestampFrom == default && timestampTo == default && Equals(stateEntityConfigurationNodeId, Guid.Empty))
                {
                    // This section is default : make sure it won't be counted
                    // => fileEndPosition contains a file end that will be dismissed.
                    //  e.g.: if HdRecorder stopped now, after 1 timestamp default log has been written:
                    // fileBeginPosition---timestampFrom---timestampTo---entityConfigurationId---entitySubEntityIndex---defaultTimestampFrom---defaultTimestampTo---defaultConfigurationId---defaultSubIndex
                    // whereas defaultTimestampFrom, defaultTimestampTo, defaultConfigurationId and defaultSubIndex are default
                    positionOfLastDefaultTimestamp = totalDataSize;
                    // Stops at the first all-default row; the caller truncates the file at this
                    // offset, dropping that row and anything after it.
                    break;
                }

                if (stateEntitySubEntityIndex.Equals(Guid.Empty))
                {
                    // No need to check anymore the state entities identifiers as there is no one
                    // check if a whole entity data + the next default states section can fit in the file, if not it means that
                    // we are at the end of the file
                    if (fileStreamLength < totalDataSize + HdStatesFile.RowSize * 2)
                    {
                        positionOfLastDefaultTimestamp = totalDataSize;
                        break;
                    }

                    // Just go to next data
                    continue;
                }

                // Set only when a row names a real sub entity; a file with no such row makes this
                // method return false and the caller treats the file as corrupted.
                allEntriesAreDefault = false;

                // Entities are keyed with the file's configuration revision, not anything stored
                // in the row, and the set drops duplicates when one node appears on many rows.
                entities.Add(new HdStateEntityIdentifier(stateEntityConfigurationNodeId, revision));

                // Check if timestamps should be updated
                if (timestampToApplyToLeftoverStates != null && timestampFrom == timestampTo)
                {
                    // A leftover row still open at start-up (from equal to to) is closed at the
                    // given timestamp if it ends before it, otherwise at the current time, so a
                    // closed range never ends before it began.
                    var appliedTimestamp = timestampTo < timestampToApplyToLeftoverStates.Value
                        ? timestampToApplyToLeftoverStates.Value
                        : LantariaEnvironment.Instance.Now;

                    timestampTo = appliedTimestamp;
                    // Only the timestampTo field is rewritten: it starts one long after the row
                    // start, so for a row at offset totalDataSize the write lands at totalDataSize
                    // + 8.
                    binaryWriter.BaseStream.Position = totalDataSize + sizeof(long);
                    HdHelper.SerializeDateTime(binaryWriter, timestampTo);
                    // The write advanced the stream past timestampTo, so only the Guid part of the
                    // row remains to skip; after the read/write of both timestamps the position
                    // sits 16 bytes into the row, which this value keeps the finally seek
                    // consistent with.
                    currentEntryDataSize = sizeof(long) * 2;
                }

                // Update global timestamps
                if (timestampFrom < minTimestamp)
                {
                    minTimestamp = timestampFrom;
                }
                if (timestampTo > maxTimestamp)
                {
                    maxTimestamp = timestampTo;
                }
            }
            finally
            {
                // Go to next DevStat data
                binaryReader.BaseStream.Seek(HdStatesFile.RowSize - currentEntryDataSize, SeekOrigin.Current);
                // Counted in the finally block, so on break positionOfLastDefaultTimestamp was
                // already taken before this addition and still points at the start of the default
                // row.
                totalDataSize += HdStatesFile.RowSize;
            }
        }

        stateEntityIdentifiers = entities;

        return !allEntriesAreDefault;
    }
}
