using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.EventsAccess.FilesAccess;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    ///     Object that represents the header of a Events file by implementing
    ///     the <see cref="IHdEventsFileInfo" /> interface.
    /// </summary>
    public class HdEventsFileInfo : IHdEventsFileInfo, IEquatable<IHdEventsFileInfo>, IEquatable<HdEventsFileInfo>
    {
        #region properties and fields

        public LantariaEventType EventType { get; }
        public int ConfigurationRevision { get; }
        public DateTime FileTimestamp { get; }

        #endregion

        #region constructors

        /// <summary>
        ///     Creates an instance of <see cref="HdEventsFileInfo" />
        /// </summary>
        /// <remarks>
        ///     The <see cref="HdEventsFileInfo" /> is meant to be created by the
        ///     <see cref="HdEventsProvider" />.
        ///     If the path is invalid, the creation method will return null.
        /// </remarks>
        /// <param name="eventType">The event type</param>
        /// <param name="configurationRevision">The configuration revision</param>
        /// <param name="fileTimestamp">The file timestamp</param>
        public HdEventsFileInfo(LantariaEventType eventType, int configurationRevision, DateTime fileTimestamp)
        {
            EventType = eventType;
            ConfigurationRevision = configurationRevision;
            FileTimestamp = fileTimestamp;
        }

        #endregion

        #region public methods

        /// <summary>
        ///     Indicates if this instance <see cref="HdEventsFileInfo" /> is equal to the provided one
        /// </summary>
        public bool Equals(HdEventsFileInfo? other)
        {
            return (other != null) &&
                    (other.EventType == EventType) &&
                    (other.ConfigurationRevision == ConfigurationRevision) &&
                    (other.FileTimestamp == FileTimestamp);
        }
        /// <summary>
        ///     Indicates if this instance <see cref="HdEventsFileInfo" /> is equal to the provided one
        /// </summary>
        public bool Equals(IHdEventsFileInfo? other)
        {
            // Any other IHdEventsFileInfo implementation is never equal to this one, because the
            // cast yields null.
            return Equals(other as HdEventsFileInfo);
        }

        /// <summary>
        ///     Gets the combined hashcode of the members that serve as identifiers from this <see cref="HdEventsFileInfo" />.
        /// </summary>
        public override int GetHashCode()
        {
            // The members are combined with XOR. This is consistent with Equals, because equal
            // instances share all three members.
            return EventType.GetHashCode() ^
                    ConfigurationRevision.GetHashCode() ^
                    FileTimestamp.GetHashCode();
        }

        #endregion
    }

    /// <summary>
    ///     Class that represents file mapping relationships between collection of files and information
    ///     mapping files to alarms for event based historic data. 
    /// </summary>
    /// <remarks>
    ///     This class is the main entry point to get an accelerated access to the HD files
    ///     that contain event information such as alarms, however it can also be used to 
    ///     get a direct access to specific elements.
    /// </remarks>
    public class HdEventsFilesMapping : HdBaseFilesMapping, IDefinedObject, IDefinitionCapableObject, IHdEventsFilesMapping
    {
        #region logger

        private static readonly Logger _logger = LoggerProvider.GetLogger("HdEventsProvider");

        #endregion

        #region properties and fields

        private readonly HdEventsProvider _hdEventsProvider;

        private readonly Dictionary<EntityIdentifier, HdFilesMapping> _filesMappingByEntity = [];

        private bool _filesMappingRevisionsInitialized;

        /// <summary>
        ///     Gets or sets the action to call to persist this mapping.
        ///     Usually, the value is:
        ///     (filesArchive, filesMapping) => filesMapping.FilesMappingPersister(filesArchive, filesMapping)
        /// </summary>
        /// <remarks>
        ///     Since 1450 we no longer call the persisting method directly, because other implementation could
        ///     require a different persistence approach.
        /// </remarks>
        public Action<IFilesArchive, HdEventsFilesMapping>? FilesMappingPersister { get; set; }

        /// <summary>
        ///     Gets a collection of all file mappings that are known
        /// </summary>
        public override IEnumerable<IHdFileMapping> FileMappings
        {
            get
            {
                lock (_filesMappingByEntity)
                {
                    // The result is materialised inside the lock, so callers get a snapshot.
                    // GetFilesMapping and the fileTypeIdentifier overload of TryGetFilesMappings
                    // also materialise their results inside the lock.
                    return _filesMappingByEntity.SelectMany(m => m.Value.FileMappings).Distinct()
                                                .OrderBy(m => m.TimeRangeFrom).ToArray();
                }
            }
        }

        #endregion

        #region implementation of IPersitableObject

        /// <summary>
        ///     Gets the <see cref="IElementDefinition" /> for this persisted element
        /// </summary>
        public IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        ///     The PersitanceDefinition for this element
        /// </summary>
        public static PersistedElementDefinition<HdEventsFilesMapping> PersistanceDefinition =
            new PersistedElementDefinition<HdEventsFilesMapping>(
                nameof(HdEventsFilesMapping),
                new IPropertyDefinition<HdEventsFilesMapping>[]
                {
                    new DictionaryDefinition<HdEventsFilesMapping, EntityIdentifier, HdFilesMapping>(
                        "FilesMappingByEntity",
                        m => m._filesMappingByEntity,
                        (m, k, v) => m._filesMappingByEntity.Add(k, v),
                        (m, k) => m._filesMappingByEntity.Remove(k))
                },
                () => new HdEventsFilesMapping(HdEventsProvider.Instance),
                null,
                null);

        #endregion

        #region constructors

        /// <summary>
        ///     Constructor to create an instance of <see cref="HdEventsFilesMapping" />.
        ///     This constructor is intended to be used by the PersistanceDefinition only.
        /// </summary>
        /// <param name="hdEventsProvider">The <see cref="HdEventsProvider"/> to pass to the instance of the <see cref="HdEventsFilesMapping"/></param>
        public HdEventsFilesMapping(HdEventsProvider hdEventsProvider)
        {
            _filesMappingRevisionsInitialized = false;
            _hdEventsProvider = hdEventsProvider;
        }

        /// <summary>
        ///     Creates a new instance of <see cref="HdEventsFilesMapping" /> by using the provided <see cref="IFilesArchive" />.
        ///     The provided <see cref="IFilesArchive" /> must be a valid <see cref="IFilesArchive" />.
        /// </summary>
        /// <param name="filesArchive">The structure of the files to use.</param>
        /// <param name="hdEventsProvider">The EventsAccessProvider</param>
        /// <exception cref="ArgumentNullException">Thrown when the hdEventsProvider is null</exception>
        public HdEventsFilesMapping(IFilesArchive filesArchive, HdEventsProvider hdEventsProvider) : base(filesArchive)
        {
            // The null check runs before InitializeFilesMapping, which depends on the provider to
            // scan the archive.
            _hdEventsProvider = hdEventsProvider ?? throw new ArgumentNullException(nameof(hdEventsProvider));
            InitializeFilesMapping();
            _filesMappingRevisionsInitialized = true;
        }

        #endregion

        #region public methods

        /// <summary>
        ///     Gets all the file mappings from the revision provided
        /// </summary>
        /// <param name="revision">The revision to use for retrieval</param>
        /// <returns>The file mappins in the provided revision</returns>
        public IEnumerable<IHdFileMapping> GetFilesMapping(int revision)
        {
            InitializeFilesMappingRevisions();
            lock (_filesMappingByEntity)
            {
                return _filesMappingByEntity
                                    .Where(m => m.Key.ConfigurationNodeRevision.Equals(revision))
                                    .SelectMany(m => m.Value.FileMappings).ToArray();
            }
        }

        /// <summary>
        ///     Sets information for the file mapping information for a given revision.
        /// </summary>
        /// <param name="fileMapping">The containing the data access for the specific hd files</param>
        /// <param name="configurationNodeId">The method stores time stamps for the specified configuration node identifier</param>
        /// <param name="configurationNodeRevision">Specifies the exact configuration node revision</param>
        /// <param name="eventDefinitionId">The exact event definition identifier</param>
        /// <param name="timeStamp">The time stamp for the file mapping</param>
        public void SetMappingInformation(IHdFileMapping fileMapping, Guid configurationNodeId, int configurationNodeRevision,
                                          Guid eventDefinitionId, DateTime timeStamp)
        {
            InitializeFilesMappingRevisions();

            // Only the concrete HdFileMapping is accepted, because the time-range setters and the
            // dictionary values require it. Any other implementation throws ArgumentException.
            if (fileMapping is not HdFileMapping usableFileMapping)
            {
                throw new ArgumentException("The IHdFileMapping implementation must be the era.vm implementation (HdFileMapping)", nameof(fileMapping));
            }

            lock (_filesMappingByEntity)
            {
                EntityIdentifier key = new EntityIdentifier(configurationNodeId,
                                                            configurationNodeRevision,
                                                            eventDefinitionId);
                if (!_filesMappingByEntity.TryGetValue(key, out HdFilesMapping? value))
                {
                    // A new key gets an empty HdFilesMapping on first use, so lookups never see a
                    // key without a value object.
                    value = new HdFilesMapping();
                    _filesMappingByEntity.Add(key, value);
                }

                // Only the most recently added mapping is compared, so a repeat of an older
                // mapping is appended again. Callers must tolerate duplicates.
                HdFileMapping? afm = value.FileMappings
                                            .LastOrDefault();
                if (afm == null || !afm.Equals(usableFileMapping))
                {
                    value.AddFileMapping(usableFileMapping);
                }

                // Set the largest time range for this file mapping (TimeRangeFrom, TimeRangeTo) as Timestamp
                usableFileMapping.TimeRangeFrom = timeStamp;
                usableFileMapping.TimeRangeTo = timeStamp;
            }
        }

        /// <summary>
        ///     Sets information for the file mapping information for the latest revision.
        ///     It is expected that the parameter timestamp uses the same format as required in the GetDataLinesByEvent()
        ///     its the case the output values can be indicators for the begin or the end of an event.
        /// </summary>
        /// <param name="fileMapping">The event file mapping</param>
        /// <param name="timestamp">The timestamp to associate to the provided file mapping in the latest revision</param>
        public void SetMappingInformation(IHdFileMapping fileMapping, DateTime timestamp)
        {
            InitializeFilesMappingRevisions();

            if (fileMapping is not HdFileMapping usableFileMapping)
            {
                throw new ArgumentException("The IHdFileMapping implementation must be the era.vm implementation (HdFileMapping)", nameof(fileMapping));
            }

            // Set the largest time range for this file mapping (TimeRangeFrom, TimeRangeTo) as Timestamp
            usableFileMapping.TimeRangeFrom = timestamp;
            usableFileMapping.TimeRangeTo = timestamp;
        }

        /// <summary>
        ///     Clears the <see cref="IHdFileMapping.TimeRangeFrom" /> and <see cref="IHdFileMapping.TimeRangeTo" />
        ///     properties of the provided <see cref="IHdFileMapping" />
        /// </summary>
        /// <param name="fileMappingToClear">The <see cref="IHdFileMapping" /> to clear</param>
        public void ClearMappingTimestamps(IHdFileMapping fileMappingToClear)
        {
            InitializeFilesMappingRevisions();

            if (fileMappingToClear is not HdFileMapping usableFileMapping)
            {
                throw new ArgumentException("The IHdFileMapping implementation must be the era.vm implementation (HdFileMapping)", nameof(fileMappingToClear));
            }

            usableFileMapping.ResetFromTo();
        }

        /// <summary>
        ///     Retrieves a collection of <see cref="IHdFileMapping" /> by using the corresponding file type identifier
        /// </summary>
        /// <param name="fileTypeIdentifier">File type identifier </param>
        /// <param name="fileMappings">The collection of matching file mappings</param>
        /// <returns>True if <see cref="IHdFileMapping" /> collection was found, else false</returns>
        public bool TryGetFilesMappings(Guid fileTypeIdentifier,
                                        out IEnumerable<IHdFileMapping> fileMappings)
        {
            InitializeFilesMappingRevisions();
            lock (_filesMappingByEntity)
            {
                fileMappings = _filesMappingByEntity.SelectMany(p => p.Value.FileMappings)
                                                    .Where(m => m.FileTypeIdentifier.Equals(fileTypeIdentifier))
                                                    .Distinct().ToArray();
            }

            // Any() checks the snapshot taken inside the lock.
            return fileMappings.Any();
        }

        /// <summary>
        ///     Retrieves a collection of <see cref="IHdFileMapping" /> by using the configurationNodeId and eventDefinitionId
        /// </summary>
        /// <remarks>
        ///     Caller is responsible for checking that the enumeration contains no duplicates.
        /// </remarks>
        /// <param name="entityId">The configuration node identifier</param>
        /// <param name="definitionId">The definition identifier</param>
        /// <param name="fileMappings">The collection of matching file mappings</param>
        /// <returns>True if <see cref="IHdFileMapping" /> collection was found, else false</returns>
        public bool TryGetFilesMappings(Guid entityId, Guid definitionId, out IEnumerable<IHdFileMapping> fileMappings)
        {

            InitializeFilesMappingRevisions();
            lock (_filesMappingByEntity)
            {
                // Keys for every revision of the entity and definition pair are matched, so
                // mappings from several revisions can be returned together.
                fileMappings = _filesMappingByEntity.Keys.Where(i => i.ConfigurationNodeId == entityId &&
                                                                        i.DefinitionId == definitionId)
                                                    .SelectMany(i => _filesMappingByEntity[i].FileMappings).ToArray();
                return fileMappings.Any();
            }
        }

        /// <summary>
        ///     Retrieves a collection of <see cref="IHdFileMapping" /> by using the revision identifier provided
        /// </summary>
        /// <param name="revision">The revision identifier to use for retrieving the collection of file mappings</param>
        /// <param name="fileMappings">the colleciton</param>
        /// <returns>true if mappings were retrieved</returns>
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
        ///     Creates an <see cref="IHdFileMapping" /> implementation for event files
        /// </summary>
        /// <param name="filePath">The file path for the standard events file.</param>
        /// <param name="fileDefinition">The file definition.</param>
        /// <param name="configurationNodesRevision">The configuration revision</param>
        /// <param name="variableSizeDataFilePath">The variable size data file path.</param>
        /// <returns>The <see cref="IHdFileMapping" /> created.</returns>
        public IHdFileMapping CreateFileMapping(string filePath, IHdEventsFileDefinition fileDefinition,
                                                int configurationNodesRevision, string variableSizeDataFilePath)
        {
            InitializeFilesMappingRevisions();
            return new HdFileMapping(filePath, fileDefinition.FileContentIdentifier.Identifier,
                                     fileDefinition.CurrentFileVersion, variableSizeDataFilePath,
                                     configurationNodesRevision);
        }

        /// <summary>
        ///     Removes the specified <see cref="IHdFileMapping" /> from all <see cref="HdFilesMapping" />
        /// </summary>
        /// <param name="filesMappingsToRemove">The <see cref="IHdFileMapping" /> to remove</param>
        public void RemoveFileMapping(IHdFileMapping filesMappingsToRemove)
        {
            if (filesMappingsToRemove is not HdFileMapping usableFileMapping)
            {
                throw new ArgumentException("The IHdFileMapping implementation must be the era.vm implementation (HdFileMapping)", nameof(filesMappingsToRemove));
            }

            // The mapping is removed from every entity's list. Keys whose lists become empty are
            // kept.
            lock (_filesMappingByEntity)
            {
                foreach (var fileMapping in _filesMappingByEntity.Values)
                {
                    fileMapping.RemoveFileMapping(usableFileMapping);
                }
            }
        }

        /// <summary>
        ///     Tries to find the event type to which a HdFileMapping belongs.
        /// </summary>
        /// <param name="hdFileMapping">File Mapping to be analyzed</param>
        /// <param name="eventType">Out parameter. Will contain the <see cref="LantariaEventType" /> if the method succeedes</param>
        /// <returns>True if successful</returns>
        public bool TryGetEventType(IHdFileMapping hdFileMapping, out LantariaEventType eventType)
        {
            InitializeFilesMappingRevisions();
            // The event type comes from parsing the file path, not from the dictionary, so this
            // works for mappings that are not registered.
            if (!_hdEventsProvider.TryParseStandardFileInformation(hdFileMapping.FilePath, out IHdEventsFileInfo? fileInfo))
            {
                eventType = default(LantariaEventType);
                return false;
            }

            eventType = fileInfo.EventType;
            return true;
        }

        /// <summary>
        ///     Persists all the changes to the underlying storage.
        /// </summary>
        public void SaveModifications()
        {
            InitializeFilesMappingRevisions();

            if (FilesMappingPersister is null)
            {
                throw new InvalidOperationException("Unable to persist HdEventsFilesMapping because the FilesMappingPersister is not set");
            }

            if (FilesArchive is null)
            {
                throw new InvalidOperationException("Unable to persist HdEventsFilesMapping because the FilesArchive is not set");
            }

            // Persistence failures are logged and swallowed, so callers are not told when a save
            // fails. Missing setup throws before this point.
            try
            {
                FilesMappingPersister(FilesArchive, this);
            }
            catch (Exception e)
            {
                _logger.Error(e, "An error occurred while persisting the changes in HdEventsFilesMapping");
            }
        }

        #endregion

        #region private methods

        /// <summary>
        ///     Initializes the revisions of the <see cref="HdFilesMapping"/> 
        /// </summary>
        private void InitializeFilesMappingRevisions()
        {
            // Instances built by the persistence definition start uninitialised. The first public
            // call then copies each key's configuration revision into its mappings. The flag is
            // checked outside the lock, so two threads may both run the loop, which writes the
            // same values.
            if (!_filesMappingRevisionsInitialized)
            {
                lock (_filesMappingByEntity)
                {
                    // Set the correct revisions to the file mappings
                    foreach (var filesMappingByEntity in _filesMappingByEntity)
                    {
                        foreach (var fileMappingRevision in filesMappingByEntity.Value.FileMappings)
                        {
                            // A mapping shared by keys of different revisions ends up with the
                            // revision of whichever key is enumerated last.
                            fileMappingRevision.Revision = filesMappingByEntity.Key.ConfigurationNodeRevision;
                        }
                    }
                    _filesMappingRevisionsInitialized = true;
                }
            }
        }

        /// <summary>
        ///     Initializes the <see cref="HdFilesMapping" /> structure using the <see cref="IHdEventsFileDefinition" />
        ///     available.
        /// </summary>
        private void InitializeFilesMapping()
        {
            _logger.Debug("Ready to initialize the FilesMapping");

            _hdEventsProvider.CreateFolderIfNeeded(FilesArchive);

            lock (_filesMappingByEntity)
            {
                // Build a lookup dictionary for HdEventsFileDefinitions based on their FileTypeIdentifier.
                Dictionary<Guid, IHdEventsFileDefinition> hdEventsFileDefinitions = [];
                foreach (var hdEventsFileDefinition in HdEventsProvider.AvailableEventFilesDefinitionByEventType.Values.ToArray())
                {
                    hdEventsFileDefinitions[hdEventsFileDefinition.FileContentIdentifier.Identifier] = hdEventsFileDefinition;
                }

                // Enumerate through all event file definitions available.
                foreach (var groupStandardAndVariableSizeFile in _hdEventsProvider.GroupStandardAndVariableSizeFiles(FilesArchive))
                {
                    // Sorting the tuples puts the pairs in a stable order before they are
                    // processed, so mappings are added to each entity in that order.
                    groupStandardAndVariableSizeFile.Value.Sort();
                    // Process files in pairs: standard and variable size
                    for (int pairIndex = 0; pairIndex < groupStandardAndVariableSizeFile.Value.Count; pairIndex++)
                    {
                        var (standardFile, variableSizeFile, pairID) = groupStandardAndVariableSizeFile.Value[pairIndex];

                        // A variable-size file with no standard partner is only logged. It is
                        // neither deleted nor mapped.
                        if (string.IsNullOrEmpty(standardFile))
                        {
                            _logger.Warning("The variable size file {variableSizeFilePath} does not contain a valid standard event data file."
                                          , variableSizeFile);
                            continue;
                        }

                        long lenght = -1;

                        if (FilesArchive.TryOpenFile(standardFile, out Stream? standardFileStream,
                                                     out _,false,
                                                     FileArchiveStreamMode.SafeFinalizerFileStream))
                        {
                            bool hasToDelete = false;
                            bool hasToMove = false;
                            HdEventsHeader? standardFileHeader = null;
                            IEnumerable<EntityIdentifier>? entityIdentifiers = null;
                            try
                            {
                                using BinaryReader binaryReader = new(standardFileStream, Encoding.ASCII, true);

                                // A file shorter than a fixed 44-byte prefix plus one row cannot
                                // hold a header and a single row. It is deleted rather than moved
                                // aside for inspection.
                                if (standardFileStream.Length < 44 + HdEventsFileRow.RowSize)
                                {
                                    hasToDelete = true;
                                }
                                // Read the information from the header.
                                else if (!HdEventsFileHeaderInformation.TryReadHeader(binaryReader, out standardFileHeader))
                                {
                                    _logger.Error("Unable to read the header for the event file '{file}'.", standardFile);
                                    hasToMove = true;
                                }
                                // Find the file definition matching the file type contained in the header.
                                else if (!hdEventsFileDefinitions.TryGetValue(standardFileHeader.FileTypeIdentifier, out IHdEventsFileDefinition? hdEventsFileDefinition))
                                {
                                    _logger.Error("Unable to get the event file definition in the archive for the file '{file}'.", standardFile);
                                    hasToMove = true;
                                }
                                // Read the file itself to check that data in the file corresponds to the information in the
                                // header and fetch the EventEntityIdentifiers.
                                else if (
                                    !ReadRowsInformation(binaryReader, hdEventsFileDefinition, standardFileStream.Length,
                                                            pairID,
                                                            out DateTime rowOldestTimestamp,
                                                            out DateTime rowNewestTimestamp,
                                                            out entityIdentifiers,
                                                            out lenght)
                                )
                                {
                                    hasToMove = true;
                                }
                                // Check if the header information matches with the one from the file
                                else if (
                                    standardFileHeader.OldestDataTimestamp != rowOldestTimestamp ||
                                    standardFileHeader.NewestDataTimestamp != rowNewestTimestamp
                                )
                                {
                                    using BinaryWriter binaryWriter = new(standardFileStream, Encoding.ASCII, true);
                                    // The header is rewritten in place at offset 0 so that it
                                    // matches the oldest and newest timestamps actually found in
                                    // the rows. The mapping below then uses these corrected values
                                    // as its time range.
                                    standardFileStream.Seek(0, SeekOrigin.Begin);
                                    standardFileHeader.OldestDataTimestamp = rowOldestTimestamp;
                                    standardFileHeader.NewestDataTimestamp = rowNewestTimestamp;

                                    HdEventsFileHeaderInformation.WriteHeader(binaryWriter, standardFileHeader);
                                }
                            }
                            finally
                            {
                                if (standardFileStream is not null)
                                {
                                    // Truncation runs in the finally block before dispose, so
                                    // trailing empty rows are cut off even when the header rewrite
                                    // throws. It only runs when the scan set a position; -1 means
                                    // the length is left unchanged.
                                    if(lenght > -1)
                                    {
                                        standardFileStream.SetLength(lenght);
                                    }
                                    standardFileStream.Dispose();
                                }
                            }

                            // Deleting or moving happens only after the stream is disposed, so the
                            // archive does not act on a file this method still has open. The
                            // paired variable-size file follows the standard file in both cases.
                            if (hasToDelete)
                            {
                                // Remove the file if it is not worth to recover it.
                                FilesArchive.RemoveFile(standardFile);
                                if (!string.IsNullOrEmpty(variableSizeFile))
                                {
                                    FilesArchive.RemoveFile(variableSizeFile);
                                }
                            }
                            else if (hasToMove)
                            {
                                MoveCorruptedFile(standardFile);
                                if (!string.IsNullOrEmpty(variableSizeFile))
                                {
                                    MoveCorruptedFile(variableSizeFile);
                                }
                            }
                            else
                            {
                                // Add the file mapping to the <see cref="HdFilesMapping" /> using all entity/event identifiers
                                // that were found in the file.
                                HdFileMapping fileMapping;
                                if (string.IsNullOrEmpty(variableSizeFile))
                                {
                                    fileMapping = new HdFileMapping(standardFile, standardFileHeader.FileTypeIdentifier,
                                                                    standardFileHeader.FileVersion, standardFileHeader.Revision)
                                    {
                                        TimeRangeFrom = standardFileHeader.OldestDataTimestamp,
                                        TimeRangeTo = standardFileHeader.NewestDataTimestamp
                                    };
                                }
                                else
                                {
                                    fileMapping = new HdFileMapping(standardFile, standardFileHeader.FileTypeIdentifier,
                                                                    standardFileHeader.FileVersion, variableSizeFile,
                                                                    standardFileHeader.Revision)
                                    {
                                        TimeRangeFrom = standardFileHeader.OldestDataTimestamp,
                                        TimeRangeTo = standardFileHeader.NewestDataTimestamp
                                    };
                                }

                                // Can not be null because we checked in ReadRowsInformation that there is at least one.
                                foreach (EntityIdentifier entityIdentifier in entityIdentifiers!)
                                {
                                    if (!_filesMappingByEntity.TryGetValue(entityIdentifier, out HdFilesMapping? value))
                                    {
                                        value = new HdFilesMapping();
                                        _filesMappingByEntity.Add(entityIdentifier, value);
                                    }
                                    // One mapping instance is shared by every entity key found in
                                    // the file. This is why FileMappings and the TryGet methods
                                    // apply Distinct.
                                    value.AddFileMapping(fileMapping);
                                }

                                _logger.Trace("The file '{filePath}' was successfully read by the HdEventsFilesMapping.",
                                              standardFile);
                            }
                        }
                        else
                        {
                            // An unopenable file is only logged. No mapping is added, and the file
                            // is not deleted or moved.
                            _logger.Error("Unable to open event file '{file}'. The mapping for this file will be removed.",
                                          standardFile);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the event entity identifiers from the given standard event file.
        /// </summary>
        /// <param name="binaryReader">Binary reader for the event file. Its current position should be at the end of the file header.</param>
        /// <param name="fileDefinition">The corresponding file definition.</param>
        /// <param name="fileStreamLength">Length of the file on disk.</param>
        /// <param name="revision">Revision to which the events shall be assigned.</param>
        /// <param name="minTimestamp">Outputs the lowest occurring timestamp in the file.</param>
        /// <param name="maxTimestamp">Outputs the highest occurring timestamp in the file.</param>
        /// <param name="stateEntityIdentifiers">Outputs a collection of entity identifiers that are associated to timestamps in the file.</param>
        /// <param name="positionOfLastDefaultTimestamp">Outputs a position to which the file can be truncated to remove invalid rows.</param>
        /// <returns>
        ///     True if information was successfully retrieved from the event file regardless of the data quality.
        ///     False if the rows did not align with the given file definition.
        /// </returns>
        private static bool ReadRowsInformation(BinaryReader binaryReader, IHdEventsFileDefinition fileDefinition, long fileStreamLength,
                                                int revision, out DateTime minTimestamp, out DateTime maxTimestamp,
                                                out IEnumerable<EntityIdentifier> stateEntityIdentifiers, out long positionOfLastDefaultTimestamp)
        {
            // These start at the opposite extremes so that the first valid row sets both bounds.
            // If no valid row is found they stay MaxValue and MinValue, but in that case the
            // result is false.
            minTimestamp = DateTime.MaxValue;
            maxTimestamp = DateTime.MinValue;
            positionOfLastDefaultTimestamp = -1;
            bool foundRows = false;
            long currentPosition = fileDefinition.FileHeaderInformation.HeaderSize;
            HashSet<EntityIdentifier> entityIdentifiers = [];
            // Walks the file one fixed-size row at a time from the end of the header and stops
            // before any partial trailing row. For example, with a header of 44 bytes, a row size
            // of 48 and a length of 200, rows start at 44, 92 and 140. The 8 bytes left after 188
            // are never read.
            while (currentPosition + fileDefinition.RowSize <= fileStreamLength)
            {
                // Read the row and fetch the timestamp, the EntityIdentifier and StateEntityIdentifier.
                int numberOfReadBytes = 0;
                try
                {
                    bool hasErrors = false;
                    if (!HdHelper.TryDeserializeDateTime(binaryReader, out DateTime timestamp, false))
                    {
                        _logger.Error($"Unable to read event timestamp of row starting at position {binaryReader.BaseStream.Position - 8}");
                        hasErrors = true;
                    }

                    numberOfReadBytes += 8;
                    if (!HdHelper.TryDeserializeGuid(binaryReader, out Guid entityGuid))
                    {
                        _logger.Error($"Unable to read event entity identifier of row starting at position {binaryReader.BaseStream.Position - 16}");
                        hasErrors = true;
                    }

                    numberOfReadBytes += 16;

                    if (!HdHelper.TryDeserializeGuid(binaryReader, out Guid alarmGuid))
                    {
                        _logger.Error($"Unable to read event alarm identifier of row starting at position {binaryReader.BaseStream.Position - 16}");
                        hasErrors = true;
                    }

                    numberOfReadBytes += 16;

                    // A row with a default timestamp and both identifiers empty is treated as an
                    // empty row. Its start is remembered as the truncation point, and later empty
                    // rows move that point forward. A non-empty row after an empty one resets the
                    // value, so only trailing empty rows lead to truncation.
                    if (!(timestamp == default && entityGuid == Guid.Empty && alarmGuid.Equals(Guid.Empty)))
                    {
                        positionOfLastDefaultTimestamp = -1;
                    }

                    if (timestamp == default && entityGuid == Guid.Empty && alarmGuid.Equals(Guid.Empty))
                    {
                        positionOfLastDefaultTimestamp = currentPosition;
                    }
                    // If the timestamp is default we are in a none timed event.
                    else if (timestamp == default)
                    {
                        // Rows that have a default timestamp but non-empty identifiers are skipped
                        // without touching the min/max timestamps or the entity set. The finally
                        // block still advances to the next row.
                        continue;
                    }

                    if (alarmGuid.Equals(Guid.Empty))
                    {
                        // An empty alarm identifier in the last row of the file (less than two
                        // state rows remain from this position) is treated as an incomplete
                        // trailing row. The file is marked for truncation here and the scan stops.
                        // Anywhere earlier in the file, the row only counts as an error and is
                        // ignored.
                        if (fileStreamLength < currentPosition + 2 * HdStatesFile.RowSize)
                        {
                            positionOfLastDefaultTimestamp = currentPosition;
                            break;
                        }

                        hasErrors = true;
                    }

                    if (!hasErrors)
                    {
                        entityIdentifiers.Add(new EntityIdentifier(entityGuid, revision, alarmGuid));
                        foundRows = true;

                        if (timestamp < minTimestamp)
                        {
                            minTimestamp = timestamp;
                        }

                        if (timestamp > maxTimestamp)
                        {
                            maxTimestamp = timestamp;
                        }
                    }
                }
                finally
                {
                    // Runs on every path, including continue, break and exceptions, so the reader
                    // always ends at the next row boundary. It skips whatever part of the row was
                    // not consumed. If this were moved out of the finally block, the continue for
                    // untimed rows would leave the stream misaligned.
                    binaryReader.BaseStream.Seek(fileDefinition.RowSize - numberOfReadBytes, SeekOrigin.Current);
                    currentPosition += fileDefinition.RowSize;
                }
            }

            stateEntityIdentifiers = entityIdentifiers;
            // Returns false when no row was valid, even if the file was fully readable. The caller
            // then moves the file aside instead of mapping it. When true, the entity set is never
            // empty and minTimestamp is no greater than maxTimestamp.
            return foundRows;
        }

        #endregion

    }

    internal class EventsRowRetriever : HdEventsFileReader
    {
        #region fields

        /// <summary>
        /// This is the number of bytes in a row after the 48 bytes the base reader has already
        /// consumed. For example, a 64-byte row would leave 16 bytes to skip.
        /// </summary>
        private static readonly long _numberOfReadBytes = HdAlarmEventsFileV2Reader.RowSize - 48;
        private readonly SeverityConstraint? _severityConstraint;

        #endregion

        #region constructors

        public EventsRowRetriever(IEnumerable<IHdFileMapping> fileMappings, IFilesLock filesLock,
                                    IFilesArchive filesArchive, IEnumerable<TimeRange> timeRanges,
                                    IEnumerable<ILantariaEventEntityIdentifier> eventsToRetrieve,
                                    params IEventFilterConstraint[] filterConstraints) :
            base(fileMappings, filesArchive, filesLock, timeRanges, eventsToRetrieve, filterConstraints)
        {
            // Only the first severity constraint is applied. Any others of the same type are
            // ignored.
            _severityConstraint = filterConstraints.OfType<SeverityConstraint>().FirstOrDefault();
        }

        #endregion

        #region public properties

        /// <summary>
        /// RowSize of the file being read
        /// </summary>
        /// <remarks>
        /// Overriden RowSize
        /// </remarks>
        protected override int RowSize => HdAlarmEventsFileV2Reader.RowSize;

        #endregion

        #region private methods

        /// <summary>
        ///     Method called for each row retrieved from the HD files
        /// </summary>
        protected override bool FilterAndGoToEndOfRow()
        {
            if (_severityConstraint is null)
            {
                // skipping only value bytes
                CurrentBinaryReader.BaseStream.Seek(_numberOfReadBytes, SeekOrigin.Current);
                PositionInFile += _numberOfReadBytes;
                return true;
            }

            // we have to read all the fields
            bool read = HdAlarmEventsFileV2Reader.TryParseRow(CurrentBinaryReader,
                                                         out SeverityLevel severityLevelTo);
            // PositionInFile advances by the rest of the row even when parsing fails. This assumes
            // TryParseRow consumes exactly that many bytes.
            PositionInFile += _numberOfReadBytes;

            if (!read)
            {
                return false;
            }

            // A row passes when its severity matches any of the configured levels. An empty level
            // list rejects every row.
            return _severityConstraint.Levels.Any(l => l.Equals(severityLevelTo, true));
        }

        #endregion

    }
}
