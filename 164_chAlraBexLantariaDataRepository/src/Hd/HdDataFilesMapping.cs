/*
 * Keeps an index of HD data files in which each file mapping belongs to a data entity id and
 * revision, built either by scanning a files archive or by loading a persisted copy. The scanning
 * constructor opens each standard file that the getter lists and checks its header against the
 * package file definitions. It trims unreadable or out-of-order tails, rewrites stale header
 * timestamps, deletes files too short to hold a row and moves unparsable ones aside. Three
 * structures are kept in step under locks: the per-identifier store, a reverse index from mapping
 * to identifier, and a lazily built per-id view merging all revisions. SaveModifications hands the
 * whole object to a persister callback.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public class HdDataFilesMapping : HdBaseFilesMapping, IDefinedObject, IDefinitionCapableObject, IHdDataFilesMapping
    {
        #region Fields

        /// <summary>
        /// Shared by all instances and set once in the static constructor.
        /// </summary>
        private static readonly Logger _logger;

        /// <summary>
        /// Describes how instances are persisted: one dictionary property over
        /// _filesMappingByEntity, plus a parameterless factory. ElementDefinition returns it.
        /// </summary>
        public static PersistedElementDefinition<HdDataFilesMapping> PersistanceDefinition;

        /// <summary>
        /// Primary store keyed by entity id plus revision; the other two structures are derived
        /// from it or kept in step with it. It also serves as a lock object.
        /// </summary>
        private readonly Dictionary<HdDataEntityIdentifier, HdFilesMapping> _filesMappingByEntity = new Dictionary<HdDataEntityIdentifier, HdFilesMapping>();
        /// <summary>
        /// Reverse index from a file mapping to its owning identifier, used by TryGetEntityId.
        /// Where both locks are held, this one is always taken before the _filesMappingByEntity
        /// lock.
        /// </summary>
        private readonly Dictionary<IHdFileMapping, IHdDataEntityIdentifier> _dataEntityIdentifierByFileMapping = new Dictionary<IHdFileMapping, IHdDataEntityIdentifier>();

        /// <summary>
        /// Stays null until FilesMappingsByEntityId is first read; after that, adds and removes
        /// update it alongside the primary store.
        /// </summary>
        private Dictionary<Guid, List<HdFileMapping>> _filesMappingsByEntityId;
        /// <summary>
        /// False for instances created through the persistence factory until
        /// InitialiseFilesMappingRevisions has stamped revisions; set to true by the scanning
        /// constructor.
        /// </summary>
        private bool _filesMappingsInitialised;

        #endregion Fields

        #region Properties

        /// <summary>
        /// SaveModifications calls this with the archive and this instance; it must be set before
        /// saving or that call throws.
        /// </summary>
        public Action<IFilesArchive, HdDataFilesMapping> FilesMappingPersister { get; set; }

        /// <summary>
        /// Every mapping of every id, flattened and ordered by TimeRangeFrom.
        /// </summary>
        public override IEnumerable<IHdFileMapping> FileMappings
        {
            get
            {
                // LINQ does not make copy and is deferred.
                IEnumerable<HdFileMapping> fileMappings;

                // ToArray takes the snapshot inside the lock, so the returned array does not
                // change with later adds or removes.
                lock (FilesMappingsByEntityId)
                {
                    fileMappings = FilesMappingsByEntityId.SelectMany(m => m.Value).OrderBy(m => m.TimeRangeFrom).ToArray();
                }

                return fileMappings;
            }
        }

        /// <summary>
        /// Callers lock the returned dictionary itself while they read or change it; the lazy build
        /// happens under the _filesMappingByEntity lock.
        /// </summary>
        public Dictionary<Guid, List<HdFileMapping>> FilesMappingsByEntityId
        {
            get
            {
                if (_filesMappingsByEntityId == null)
                {
                    lock (_filesMappingByEntity)
                    {
                        // Runs the one-time revision stamping for instances loaded through
                        // PersistanceDefinition before the view is built.
                        InitialiseFilesMappingRevisions();

                        // Groups primary entries by DataEntityId alone. For example, id G with
                        // revisions 1 and 2, each holding two files, yields one list of four under
                        // G.
                        _filesMappingsByEntityId = _filesMappingByEntity
                            .GroupBy(e => e.Key.DataEntityId).ToDictionary(e => e.Key,
                                e => new List<HdFileMapping>(e.SelectMany(t => t.Value.FileMappings)));
                    }
                }

                return _filesMappingsByEntityId;
            }
        }

        public IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Creates the logger and the persistence description before the type is first used.
        /// </summary>
        static HdDataFilesMapping()
        {
            _logger = LoggerProvider.GetLogger(nameof(HdDataFilesMapping));

            var name = nameof(HdDataFilesMapping);

            #region elements

            IPropertyDefinition<HdDataFilesMapping>[] propertyDefinitions =
            {
                new DictionaryDefinition<HdDataFilesMapping, HdDataEntityIdentifier, HdFilesMapping>(
                    nameof(_filesMappingByEntity),
                    m => m._filesMappingByEntity,
                    (m, k, v) =>
                    {
                        // The add callback used during loading registers each file of the entry in
                        // the reverse index before storing the entry, so TryGetEntityId works on
                        // loaded data. A mapping that is already indexed makes Add throw.
                        foreach (var fileMapping in v.FileMappings)
                        {
                            m._dataEntityIdentifierByFileMapping.Add(fileMapping, k);
                        }

                        m._filesMappingByEntity.Add(k, v);
                    },
                    (m, k) =>
                    {
                        // Reverse entries are found by value because that index is keyed by
                        // mapping. ToArray collects them first, since a dictionary cannot be
                        // changed while it is being enumerated.
                        var kvpsToRemove = m._dataEntityIdentifierByFileMapping.Where(n => n.Value.Equals(k))
                            .ToArray();

                        foreach (var kvp in kvpsToRemove)
                        {
                            m._dataEntityIdentifierByFileMapping.Remove(kvp.Key);
                        }

                        m._filesMappingByEntity.Remove(k);
                    })
            };

            // The factory uses the parameterless constructor, so loaded instances start with their
            // revisions not yet stamped.
            PersistanceDefinition = new PersistedElementDefinition<HdDataFilesMapping>(name, propertyDefinitions, () => new HdDataFilesMapping());

            #endregion elements
        }

        /// <summary>
        /// Used by the persistence factory; the dictionaries are then filled through the dictionary
        /// definition's add callback.
        /// </summary>
        public HdDataFilesMapping()
        {
            _filesMappingsInitialised = false;
        }

        /// <summary>
        /// Scans the archive at construction time. packageAccesses, the folder creator and the file
        /// getter must be non-null, and lastKnownServerTime is the upper bound for accepted row
        /// timestamps.
        /// </summary>
        public HdDataFilesMapping(
             IFilesArchive filesArchive,
             DateTime lastKnownServerTime,
             IEnumerable<IHdPackageAccess> packageAccesses,
            Action<IFilesArchive> filesMappingFolderCreator,
            Func<IFilesArchive, Dictionary<Guid, List<Tuple<string, string>>>> standardAndVariableSizeFilesGetter) : base(filesArchive)
        {
            InitializeFilesMapping(
                lastKnownServerTime,
                packageAccesses ?? throw new ArgumentNullException(nameof(packageAccesses)),
                filesMappingFolderCreator ?? throw new ArgumentNullException(nameof(filesMappingFolderCreator)),
                standardAndVariableSizeFilesGetter ??
                throw new ArgumentNullException(nameof(standardAndVariableSizeFilesGetter)));

            // Marks revisions as already set, so the header revisions assigned during the scan are
            // never overwritten from the keys.
            _filesMappingsInitialised = true;
        }

        #endregion Constructors

        #region IHdDataFilesMapping

        /// <summary>
        /// Collapses the mapping's time range to the single instant dataTimeStamp. Only
        /// HdFileMapping instances are accepted; any other type throws ArgumentException.
        /// </summary>
        public void SetMappingInformation(IHdFileMapping fileMapping, DateTime dataTimeStamp)
        {
            InitialiseFilesMappingRevisions();

            var hdFileMapping = fileMapping as HdFileMapping ??
                                throw new ArgumentException(nameof(HdFileMapping), nameof(fileMapping));

            hdFileMapping.TimeRangeFrom = dataTimeStamp;
            hdFileMapping.TimeRangeTo = dataTimeStamp;
        }

        public IReadOnlyDictionary<Guid, IEnumerable<IHdFileMapping>> GetFilesMappingsByEntityId()
        {
            InitialiseFilesMappingRevisions();

            lock (FilesMappingsByEntityId)
            {
                // Each value is an ordered copy taken under the lock, so callers can enumerate it
                // after the lock is released.
                return FilesMappingsByEntityId.ToDictionary(d => d.Key,
                    d => d.Value.OrderBy(m => m.TimeRangeFrom).Cast<IHdFileMapping>().ToArray().AsEnumerable());
            }
        }

        /// <summary>
        /// Looks the mapping up in the reverse index. On a miss, dataEntityId stays Guid.Empty and
        /// the method returns false.
        /// </summary>
        public bool TryGetEntityId(IHdFileMapping fileMapping, out Guid dataEntityId)
        {
            dataEntityId = Guid.Empty;

            InitialiseFilesMappingRevisions();

            lock (_dataEntityIdentifierByFileMapping)
            {
                if (_dataEntityIdentifierByFileMapping.TryGetValue(fileMapping, out var dataEntityIdentifier))
                {
                    dataEntityId = dataEntityIdentifier.DataEntityId;

                    return true;
                }

                return false;
            }
        }

        public bool TryGetFilesMapping(ILantariaDataEntityIdentifier dataEntityIdentifier, out IEnumerable<IHdFileMapping> fileMappings)
        {
            InitialiseFilesMappingRevisions();

            lock (_filesMappingByEntity)
            {
                // The key is rebuilt from Id and ConfigurationRevision, the same way
                // AddFileMapping builds it. The result is true only when the entry exists and
                // holds at least one mapping; its mappings are sorted in place first, under the
                // lock.
                if (_filesMappingByEntity.TryGetValue(new HdDataEntityIdentifier(dataEntityIdentifier.Id, dataEntityIdentifier.ConfigurationRevision), out var filesMapping))
                {
                    filesMapping.SortMappings();

                    fileMappings = filesMapping.FileMappings;

                    return fileMappings.Any();
                }

                fileMappings = Enumerable.Empty<IHdFileMapping>();

                return false;
            }
        }

        public bool TryGetFilesMappingsByEntity(Guid dataEntityId, out IEnumerable<IHdFileMapping> dataEntityFilesMappings)
        {
            InitialiseFilesMappingRevisions();

            lock (FilesMappingsByEntityId)
            {
                if (FilesMappingsByEntityId.TryGetValue(dataEntityId, out var fileMappings))
                {
                    // Sorts the shared list in place using HdFileMapping's default ordering, then
                    // copies it so the caller's array is unaffected by later edits. An id whose
                    // list has been emptied still answers false.
                    fileMappings.Sort();
                    dataEntityFilesMappings = fileMappings.ToArray();

                    return dataEntityFilesMappings.Any();
                }

                dataEntityFilesMappings = Enumerable.Empty<IHdFileMapping>();

                return false;
            }
        }

        /// <summary>
        /// Searches every entity and revision; matches are ordered by time and copied while the
        /// lock is held.
        /// </summary>
        public bool TryGetFilesMappingsByFileType(Guid fileTypeIdentifier, out IEnumerable<IHdFileMapping> dataEntityFilesMappings)
        {
            InitialiseFilesMappingRevisions();

            lock (_filesMappingByEntity)
            {
                dataEntityFilesMappings = _filesMappingByEntity
                    .SelectMany(m => m.Value.FileMappings)
                    .Where(m => m.FileTypeIdentifier.Equals(fileTypeIdentifier))
                    .OrderBy(m => m.TimeRangeFrom).ToArray();
            }

            return dataEntityFilesMappings.Any();
        }

        /// <summary>
        /// Selects entities that have at least one file of the given type, but each pair carries
        /// all of that entity's mappings, not only the matching ones, ordered by TimeRangeFrom.
        /// </summary>
        public bool TryGetFilesMappingsByFileType(
            Guid fileTypeIdentifier,
            out IEnumerable<KeyValuePair<IHdDataEntityIdentifier, IEnumerable<IHdFileMapping>>> filesMappingAndDataEntityIdentifiers)
        {
            InitialiseFilesMappingRevisions();

            lock (_filesMappingByEntity)
            {
                filesMappingAndDataEntityIdentifiers = _filesMappingByEntity
                    .Where(p => p.Value.FileMappings.Any(m => m.FileTypeIdentifier.Equals(fileTypeIdentifier)))
                    .Select(p => new KeyValuePair<IHdDataEntityIdentifier, IEnumerable<IHdFileMapping>>(
                        p.Key,
                        p.Value.FileMappings.OrderBy(m => m.TimeRangeFrom))).ToArray();
            }

            return filesMappingAndDataEntityIdentifiers.Any();
        }

        /// <summary>
        /// Returns one pair per revision of dataEntityId and skips revisions that have no files.
        /// </summary>
        public bool TryGetFilesMappingsByEntity(
            Guid dataEntityId,
            out IEnumerable<KeyValuePair<IHdDataEntityIdentifier, IEnumerable<IHdFileMapping>>> filesMappingAndDataEntityIdentifiers)
        {
            if (!_filesMappingsInitialised)
            {
                InitialiseFilesMappingRevisions();
            }

            lock (_filesMappingByEntity)
            {
                filesMappingAndDataEntityIdentifiers = _filesMappingByEntity
                    .Where(p => p.Key.DataEntityId == dataEntityId && p.Value.FileMappings.Any())
                    .Select(p =>
                        new KeyValuePair<IHdDataEntityIdentifier, IEnumerable<IHdFileMapping>>(
                            p.Key,
                            p.Value.FileMappings.OrderBy(m => m.TimeRangeFrom))).ToArray();
            }

            return filesMappingAndDataEntityIdentifiers.Any();
        }

        /// <summary>
        /// Filters on the revision in the key (DataEntityRevision), not on the Revision stored on
        /// each mapping, then merges the files of those revisions in time order.
        /// </summary>
        public bool TryGetFileMappingsByRevision(int revision, out IEnumerable<IHdFileMapping> dataEntityFilesMappings)
        {
            InitialiseFilesMappingRevisions();

            lock (_filesMappingByEntity)
            {
                dataEntityFilesMappings = _filesMappingByEntity.Where(c => c.Key.DataEntityRevision == revision)
                    .SelectMany(v => v.Value.FileMappings).OrderBy(m => m.TimeRangeFrom).ToList();
            }

            return dataEntityFilesMappings.Any();
        }

        /// <summary>
        /// Checks the persister and the archive before calling. Any exception thrown by the
        /// persister is only logged, so callers see no failure.
        /// </summary>
        public void SaveModifications()
        {
            InitialiseFilesMappingRevisions();

            if (FilesMappingPersister == null)
            {
                throw new InvalidOperationException();
            }

            if (FilesArchive == null)
            {
                throw new InvalidOperationException(nameof(FilesArchive));
            }

            try
            {
                FilesMappingPersister(FilesArchive, this);
            }
            catch (Exception e)
            {
                _logger.Error(e, "Failed to persist HD files mapping data.");
            }
        }

        /// <summary>
        /// The new mapping takes its file type from the definition's content identifier and its
        /// version from CurrentFileVersion. AddFileMapping registers it in all three structures
        /// before it is returned.
        /// </summary>
        public IHdFileMapping CreateFileMapping(
            ILantariaDataEntityIdentifier dataEntityIdentifier,
            string filePath,
            IHdDataFileDefinition fileDefinition,
            string variableSizeDataFilePath,
            int revision)
        {
            InitialiseFilesMappingRevisions();
            HdFileMapping fm = new HdFileMapping(
                filePath,
                fileDefinition.FileContentIdentifier.Identifier,
                fileDefinition.CurrentFileVersion,
                variableSizeDataFilePath,
                revision);

            AddFileMapping(dataEntityIdentifier, fm);

            return fm;
        }

        /// <summary>
        /// Removes the given mappings from every revision of entityId, then from the reverse index
        /// and from the id view. Each item must be an HdFileMapping because the typed foreach casts
        /// it. An emptied id list stays in the view.
        /// </summary>
        public void RemoveFileMappings(Guid entityId, IEnumerable<IHdFileMapping> dataEntityFilesMappings)
        {
            InitialiseFilesMappingRevisions();

            // The lock order (reverse index, primary store, then id view) matches AddFileMapping
            // and InitializeFilesMapping.
            lock (_dataEntityIdentifierByFileMapping)
            {
                lock (_filesMappingByEntity)
                {
                    foreach (var fm in _filesMappingByEntity.Where(m => m.Key.DataEntityId == entityId).Select(m => m.Value))
                    {
                        foreach (HdFileMapping fileMapping in dataEntityFilesMappings)
                        {
                            fm.RemoveFileMapping(fileMapping);
                        }
                    }

                    foreach (var fileMapping in dataEntityFilesMappings)
                    {
                        _dataEntityIdentifierByFileMapping.Remove(fileMapping);
                    }
                }
            }

            lock (FilesMappingsByEntityId)
            {
                if (FilesMappingsByEntityId.TryGetValue(entityId, out var fileMappings))
                {
                    foreach (HdFileMapping dataFileMapping in dataEntityFilesMappings)
                    {
                        fileMappings.Remove(dataFileMapping);
                    }
                }
            }
        }

        /// <summary>
        /// Removes one revision of an entity: its files leave the id view and the reverse index,
        /// then the entry itself is removed. If that revision is absent, only the final Remove
        /// runs, and it changes nothing.
        /// </summary>
        public void RemoveFileMappings(ILantariaDataEntityIdentifier dataEntityIdentifier)
        {
            InitialiseFilesMappingRevisions();

            lock (_dataEntityIdentifierByFileMapping)
            {
                lock (_filesMappingByEntity)
                {
                    if (_filesMappingByEntity.TryGetValue(new HdDataEntityIdentifier(dataEntityIdentifier.Id, dataEntityIdentifier.ConfigurationRevision), out var fm))
                    {
                        // Drops only the files of the given revision from the id view; the entry
                        // goes once no revision holds files.
                        lock (FilesMappingsByEntityId)
                        {
                            if (FilesMappingsByEntityId.TryGetValue(dataEntityIdentifier.Id, out var idFileMappings))
                            {
                                foreach (HdFileMapping m in fm.FileMappings)
                                {
                                    idFileMappings.Remove(m);
                                }

                                if (idFileMappings.Count == 0)
                                {
                                    FilesMappingsByEntityId.Remove(dataEntityIdentifier.Id);
                                }
                            }
                        }
                        foreach (HdFileMapping m in fm.FileMappings)
                        {
                            _dataEntityIdentifierByFileMapping.Remove(m);
                        }
                    }

                    _filesMappingByEntity.Remove(new HdDataEntityIdentifier(dataEntityIdentifier.Id, dataEntityIdentifier.ConfigurationRevision));
                }
            }
        }

        /// <summary>
        /// Resets the time range held on the mapping itself. Only HdFileMapping instances are
        /// accepted.
        /// </summary>
        public void RemoveMappingInformation(IHdFileMapping fileMapping)
        {
            InitialiseFilesMappingRevisions();

            var hdFileMapping = fileMapping as HdFileMapping ??
                                throw new ArgumentException(nameof(HdFileMapping), nameof(fileMapping));
            hdFileMapping.ResetFromTo();
        }

        #endregion IHdDataFilesMapping

        #region Private Methods

        /// <summary>
        /// Registers one file in all three structures, creating the per-identifier holder and the
        /// per-id list on first use. The reverse index Add throws if the same mapping is already
        /// registered.
        /// </summary>
        private void AddFileMapping(ILantariaDataEntityIdentifier dataEntityIdentifier, HdFileMapping fileMapping)
        {
            HdDataEntityIdentifier hdDataEntityIdentifier = new HdDataEntityIdentifier(dataEntityIdentifier.Id, dataEntityIdentifier.ConfigurationRevision);

            lock (_dataEntityIdentifierByFileMapping)
            {
                lock (_filesMappingByEntity)
                {
                    if (!_filesMappingByEntity.TryGetValue(hdDataEntityIdentifier, out var fm))
                    {
                        fm = new HdFilesMapping();
                        _filesMappingByEntity.Add(hdDataEntityIdentifier, fm);
                    }

                    fm.AddFileMapping(fileMapping);
                    _dataEntityIdentifierByFileMapping.Add(fileMapping, new HdDataEntityIdentifier(dataEntityIdentifier.Id, dataEntityIdentifier.ConfigurationRevision));
                }
            }

            // The id view is updated under its own lock after the other two locks are released.
            lock (FilesMappingsByEntityId)
            {
                if (!FilesMappingsByEntityId.TryGetValue(dataEntityIdentifier.Id, out var fileMappings))
                {
                    fileMappings = new List<HdFileMapping>();
                    FilesMappingsByEntityId.Add(dataEntityIdentifier.Id, fileMappings);
                }

                fileMappings.Add(fileMapping);
            }
        }

        /// <summary>
        /// Runs once and copies each key's DataEntityRevision onto the Revision of its mappings;
        /// for example, a mapping stored under (G, 3) gets Revision 3. The flag is checked outside
        /// the lock, so calls after the first cost only that check.
        /// </summary>
        private void InitialiseFilesMappingRevisions()
        {
            if (_filesMappingsInitialised)
            {
                return;
            }

            lock (_filesMappingByEntity)
            {
                foreach (var filesMapping in _filesMappingByEntity)
                {
                    foreach (var fileMapping in filesMapping.Value.FileMappings)
                    {
                        fileMapping.Revision = filesMapping.Key.DataEntityRevision;
                    }
                }

                _filesMappingsInitialised = true;
            }
        }

        /// <summary>
        /// Fills all three structures from the archive. Within each group returned by the getter,
        /// the file pairs are sorted and parsed in that order. Only the last pair gets a full
        /// row-by-row check; the others only have their first and last readable rows read.
        /// </summary>
        private void InitializeFilesMapping(
             DateTime lastKnownServerTime,
             IEnumerable<IHdPackageAccess> packageAccesses,
            Action<IFilesArchive> filesMappingFolderCreator,
            Func<IFilesArchive, Dictionary<Guid, List<Tuple<string, string>>>> standardAndVariableSizeFilesGetter)
        {
            _logger.Debug("Parse files for HD files mapping data.");

            // Makes sure the mapping folder exists before any file is opened.
            filesMappingFolderCreator(FilesArchive);

            lock (_dataEntityIdentifierByFileMapping)
            {
                lock (_filesMappingByEntity)
                {
                    // The primary store is still empty at this point, so reading the property
                    // builds an empty id view. That build also runs the revision stamping over
                    // nothing and sets the flag.
                    lock (FilesMappingsByEntityId)
                    {
                        var fileDefinitionsByContentIdentifier = new Dictionary<Guid, IHdDataFileDefinition>();

                        // Definitions from every package are indexed by content identifier; when
                        // two share an identifier, the later one wins.
                        foreach (var p in packageAccesses.SelectMany(p => p.AvailableDataFilesDefinitionByDataType.SelectMany(e => e.Value)).ToArray())
                        {
                            fileDefinitionsByContentIdentifier[p.FileContentIdentifier.Identifier] = p;
                        }

                        // Retrieves the standard file and the VS one
                        foreach (var j in standardAndVariableSizeFilesGetter(FilesArchive))
                        {
                            // so the latest files are parsed in chronological order.
                            j.Value.Sort();

                            // Parse all standard files.
                            for (var i = 0; i < j.Value.Count; i++)
                            {
                                var (item1, item2) = j.Value[i];
                                // True only for the last pair after sorting; it selects the full
                                // parse in TryReadMinMaxTimestamps.
                                var parsingLastFile = i >= j.Value.Count - 1;
                                var standardFile = item1;
                                var variableSizeDataFile = item2;
                                DataHeader header;
                                long dataLength = -1;

                                #region Standard file is mandatory

                                // A pair that has only a VS path is logged and its file is left in
                                // place.
                                if (string.IsNullOrEmpty(standardFile))
                                {
                                    _logger.Warning("VS file cannot exist alone {0}.", variableSizeDataFile);

                                    continue;
                                }

                                // If the file cannot be opened, control falls through to the error
                                // log below and both files are left untouched.
                                if (FilesArchive.TryOpenFile(standardFile, out var fileStream, out var mode, false,
                                        FileArchiveStreamMode.SafeFinalizerFileStream))
                                {
                                    bool needVariableSizeFile;
                                    bool emptyFile;
                                    bool parseResult;
                                    DateTime oldestTimeStamp;
                                    DateTime newestTimeStamp;

                                    try
                                    {
                                        parseResult = TryParseFile(lastKnownServerTime, fileStream, standardFile,
                                            fileDefinitionsByContentIdentifier, parsingLastFile, out header, out emptyFile,
                                            out oldestTimeStamp, out newestTimeStamp, out dataLength,
                                            out needVariableSizeFile);
                                    }
                                    finally
                                    {
                                        // Runs even if parsing throws. When the parse reported a
                                        // data length shorter than the stream, the file is cut
                                        // there; for example, header 64, row 16 and length 100
                                        // give dataLength 96, dropping 4 trailing bytes.
                                        if (dataLength > -1 && dataLength < fileStream.Length)
                                        {
                                            fileStream.SetLength(dataLength);
                                        }

                                        fileStream.Dispose();
                                    }

                                    // Checked before parseResult because TryParseFile also returns
                                    // false for short files. Such files are deleted together with
                                    // their VS file instead of being moved aside.
                                    if (emptyFile)
                                    {
                                        FilesArchive.RemoveFile(standardFile);

                                        if (!string.IsNullOrEmpty(variableSizeDataFile))
                                        {
                                            FilesArchive.RemoveFile(variableSizeDataFile);
                                        }

                                        continue;
                                    }

                                    if (!parseResult)
                                    {
                                        _logger.Warning($"Corrupted parsing of standard file {standardFile}.");

                                        MoveCorruptedFile(standardFile);

                                        if (!string.IsNullOrEmpty(variableSizeDataFile))
                                        {
                                            MoveCorruptedFile(variableSizeDataFile);
                                        }

                                        continue;
                                    }
                                    else if (needVariableSizeFile && string.IsNullOrEmpty(variableSizeDataFile))
                                    {
                                        _logger.Warning($"Corrupted parsing of standard file {standardFile} which required a VS file.");

                                        MoveCorruptedFile(standardFile);

                                        continue;
                                    }

                                    HdFileMapping fileMapping;

                                    // Only a null VS path selects the constructor without one; an
                                    // empty string is passed on as a VS path.
                                    if (variableSizeDataFile == null)
                                    {
                                        fileMapping = new HdFileMapping(standardFile, header.FileTypeIdentifier,
                                            header.FileVersion, header.Revision)
                                        {
                                            TimeRangeFrom = oldestTimeStamp,
                                            TimeRangeTo = newestTimeStamp
                                        };
                                    }
                                    else
                                    {
                                        fileMapping = new HdFileMapping(standardFile, header.FileTypeIdentifier,
                                            header.FileVersion, variableSizeDataFile, header.Revision)
                                        {
                                            TimeRangeFrom = oldestTimeStamp,
                                            TimeRangeTo = newestTimeStamp
                                        };
                                    }

                                    // The same mapping object goes into the id view, the
                                    // per-identifier holder and the reverse index, keyed by the
                                    // header's entity id and entity revision.
                                    if (!FilesMappingsByEntityId.TryGetValue(header.DataEntityId, out var fileMappings))
                                    {
                                        fileMappings = new List<HdFileMapping>();
                                        FilesMappingsByEntityId.Add(header.DataEntityId, fileMappings);
                                    }

                                    fileMappings.Add(fileMapping);

                                    var dataEntityIdentifier = new HdDataEntityIdentifier(header.DataEntityId, header.DataEntityRevision);

                                    if (!_filesMappingByEntity.TryGetValue(dataEntityIdentifier, out var filesMapping))
                                    {
                                        filesMapping = new HdFilesMapping();

                                        _filesMappingByEntity.Add(dataEntityIdentifier, filesMapping);
                                    }

                                    filesMapping.AddFileMapping(fileMapping);

                                    _dataEntityIdentifierByFileMapping.Add(fileMapping, dataEntityIdentifier);

                                    _logger.Trace("Parsed file {0} successful.", standardFile);

                                    continue;
                                }

                                _logger.Error($"Unable to open standard file {standardFile}.");

                                #endregion Standard file is mandatory
                            }
                        }

                        // Both structures are sorted once, after every group has been added.
                        foreach (var filesMapping in _filesMappingByEntity.Values)
                        {
                            filesMapping.SortMappings();
                        }

                        foreach (var fileMappings in FilesMappingsByEntityId.Values)
                        {
                            fileMappings.Sort();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads and validates one standard file. A false result with emptyFile set means the file
        /// is shorter than a header plus one row; any other false result means the file cannot be
        /// used. On success, the header's oldest and newest timestamps are rewritten when they
        /// differ from what the rows show.
        /// </summary>
        private static bool TryParseFile(
             DateTime lastKnownServerTime,
            Stream dataFileStream,
            string standardFile,
            Dictionary<Guid, IHdDataFileDefinition> fileDefinitionsByContentIdentifier,
            bool parsingLastFile,
            out DataHeader header,
            out bool emptyFile,
            out DateTime parsedOldestTimeStamp,
            out DateTime parsedNewestTimeStamp,
            out long dataLength,
            out bool needVariableSizeFile)
        {
            parsedOldestTimeStamp = default;
            parsedNewestTimeStamp = default;
            needVariableSizeFile = false;
            emptyFile = false;
            dataLength = -1;

            using BinaryReader binaryReader = new BinaryReader(dataFileStream, System.Text.Encoding.ASCII, true);

            if (!HdDataFileHeaderInformationStandard.TryReadHeader(binaryReader, out header))
            {
                _logger.Error("Unable to read header {0}", standardFile);

                return false;
            }

            // The file type in the header must match a content identifier collected from the
            // packages.
            if (!fileDefinitionsByContentIdentifier.TryGetValue(header.FileTypeIdentifier, out var parsedFileDefinition))
            {
                _logger.Error("Unable to get file content identifier on standard file {0} for {1}.", standardFile, header.FileTypeIdentifier);

                return false;
            }

            needVariableSizeFile = parsedFileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

            // A file version the definition does not know makes the file unusable.
            if (!parsedFileDefinition.VersionInfos.TryGetValue(header.FileVersion, out var versionInfo))
            {
                _logger.Error("Unknown file version {0} on standard file {1}.", header.FileVersion, standardFile);

                return false;
            }

            // For example, with a header size of 64 and a row size of 16, a file under 80 bytes
            // holds no complete row and is reported as empty.
            if (dataFileStream.Length < versionInfo.FileHeaderInformation.HeaderSize + versionInfo.RowSize)
            {
                emptyFile = true;

                return false;
            }

            #region Try reading min max timestamps

            // The full parse is requested only for the last file of a group.
            if (!TryReadMinMaxTimestamps(
                versionInfo.FileHeaderInformation.HeaderSize,
                versionInfo.RowSize, lastKnownServerTime, binaryReader, standardFile,
                parsingLastFile,
                out parsedOldestTimeStamp,
                out parsedNewestTimeStamp,
                out dataLength))
            {
                _logger.Error("File {0} cannot be parsed; no timestamp found", standardFile);

                return false;
            }

            // The header is rewritten only when its stored timestamps disagree with the parsed
            // ones. The writer leaves the stream open so the caller can still truncate and dispose
            // it.
            if (header.OldestDataTimestamp != parsedOldestTimeStamp ||
                header.NewestDataTimestamp != parsedNewestTimeStamp)
            {
                dataFileStream.Position = 0;

                using BinaryWriter bw = new BinaryWriter(dataFileStream, System.Text.Encoding.ASCII, true);

                dataFileStream.Seek(0, SeekOrigin.Begin);
                header.OldestDataTimestamp = parsedOldestTimeStamp;
                header.NewestDataTimestamp = parsedNewestTimeStamp;

                HdDataFileHeaderInformationStandard.WriteHeader(bw, header);
            }

            #endregion Try reading min max timestamps

            return true;
        }

        // Returns true for success, false otherwise.
        private static bool TryReadMinMaxTimestamps(int headerSize,
            int rowSize,
             DateTime lastKnownServerTime,
            BinaryReader binaryReader,
            string standardFile,
            bool fullParse,
            out DateTime parsedOldestTimeStamp,
            out DateTime parsedNewestTimeStamp,
            out long dataLength)
        {
            // Offsets are absolute stream positions. The seeks by rowSize - 8 assume that each row
            // starts with an 8-byte timestamp and that a read consumes it.
            parsedNewestTimeStamp = DateTime.MinValue;
            long currentSampleIndex = 0;

            dataLength = -1;

            // The standard header has already been read, so only the extra bytes of a larger
            // version header are skipped; for example, 80 versus 64 skips 16.
            var deltaHeaderSize = headerSize -
                                  HdFileHeaderInformationProvider.DataFileHeaderInformationStandard.HeaderSize;

            if (deltaHeaderSize > 0)
            {
                binaryReader.BaseStream.Position += deltaHeaderSize;
            }

            // Take into account the header size.
            currentSampleIndex += headerSize;

            long fileLength = binaryReader.BaseStream.Length;

            var firstSampleIndex = currentSampleIndex;

            // Read the oldest timestamp.
            while (!HdHelper.TryDeserializeDateTime(binaryReader, out parsedOldestTimeStamp, true))
            {
                // An unreadable first row is skipped only while the next row still fits
                // completely; otherwise the file is rejected. firstSampleIndex tracks the first
                // readable row.
                if (currentSampleIndex + rowSize + rowSize <= fileLength)
                {
                    binaryReader.BaseStream.Seek(rowSize - 8, SeekOrigin.Current);

                    currentSampleIndex += rowSize;

                    firstSampleIndex = currentSampleIndex;

                    continue;
                }

                // File is unreadable. Abort.
                _logger.Error("File {0} cannot be parsed; corrupted maybe", standardFile);

                return false;
            }

            // Go to the end of the file.
            var lastSampleIndex = binaryReader.BaseStream.Length;

            // rowSize is basically an offset.
            var lastRowIndex = lastSampleIndex - rowSize;

            // Trailing bytes that do not form a full row move lastRowIndex back. For example,
            // length 100, header 64 and row 16 leave 4 bytes, so lastRowIndex is 100 - 16 - 4 =
            // 80.
            var incompleteRowSize = (lastSampleIndex - headerSize) % rowSize;

            if (incompleteRowSize > 0)
            {
                lastRowIndex -= incompleteRowSize;

                _logger.Debug("File {0} cannot be parsed; corrupted, not row completely filled in", standardFile);
            }

            if (fullParse)
            {
                // The full parse restarts at the first readable row and walks forward one row at a
                // time.
                currentSampleIndex = firstSampleIndex;

                binaryReader.BaseStream.Seek(currentSampleIndex, SeekOrigin.Begin);

                DateTime previousDateTime = default;

                bool secondTryFirstStep = false;

                // Parse the file.
                while (currentSampleIndex < fileLength)
                {
                    if (!HdHelper.TryDeserializeDateTime(binaryReader, out var curTimestamp, true))
                    {
                        // An unreadable row is skipped once. The flag is never reset, so any later
                        // unreadable row, or an unreadable last row, ends the scan with the
                        // previous timestamp as the newest.
                        if (secondTryFirstStep || currentSampleIndex == lastRowIndex)
                        {
                            if (previousDateTime != default)
                            {
                                // After a skip, the cut lands on the first unreadable row. For
                                // example, rows at 64 (readable), 80 (unreadable) and 96
                                // (unreadable) give 96 - 16 = 80.
                                dataLength = secondTryFirstStep ? currentSampleIndex - rowSize : currentSampleIndex;
                                parsedNewestTimeStamp = previousDateTime;

                                return true;
                            }

                            return false;
                        }

                        secondTryFirstStep = true;

                        currentSampleIndex += rowSize;

                        binaryReader.BaseStream.Seek(rowSize - 8, SeekOrigin.Current);

                        continue;
                    }

                    // Timestamps must strictly increase and must not pass lastKnownServerTime; the
                    // first rejected row ends the scan. If the very first row is rejected, nothing
                    // valid remains and the file fails.
                    if (curTimestamp <= previousDateTime || curTimestamp > lastKnownServerTime)
                    {
                        if (previousDateTime != default)
                        {
                            // Cuts the file at the start of the row that held the rejected
                            // timestamp.
                            dataLength = currentSampleIndex;
                            parsedNewestTimeStamp = previousDateTime;

                            return true;
                        }

                        return false;
                    }

                    // Exiting condition, the end of the file was reached with success.
                    if (lastRowIndex == currentSampleIndex)
                    {
                        // dataLength covers the last full row and drops any incomplete tail, for
                        // example 80 + 16 = 96.
                        dataLength = lastRowIndex + rowSize;
                        parsedNewestTimeStamp = curTimestamp;

                        return true;
                    }

                    previousDateTime = curTimestamp;
                    currentSampleIndex += rowSize;

                    binaryReader.BaseStream.Seek(rowSize - 8, SeekOrigin.Current);
                }
            }
            else
            {
                // Place the stream in the tail.
                binaryReader.BaseStream.Position = lastRowIndex;

                // The tail read checks neither ordering nor the server time. It steps back one row
                // at a time, where the -rowSize - 8 seek undoes the 8 bytes taken by the failed
                // read, and gives up before reaching the header.
                currentSampleIndex = lastRowIndex;

                while (!HdHelper.TryDeserializeDateTime(binaryReader, out parsedNewestTimeStamp, true))
                {
                    if (currentSampleIndex - rowSize >= headerSize)
                    {
                        binaryReader.BaseStream.Seek(-rowSize - 8, SeekOrigin.Current);
                        currentSampleIndex -= rowSize;

                        continue;
                    }

                    _logger.Error("File {0} cannot be parsed; corrupted, impossible to crop in tail", standardFile);

                    return false;
                }

                // Cuts everything after the last readable row.
                dataLength = currentSampleIndex + rowSize;

                return true;
            }

            // Reached only when the full-parse loop ends without returning.
            _logger.Error("File {0} cannot be parsed", standardFile);

            return false;
        }

        #endregion Private Methods
    }
}
