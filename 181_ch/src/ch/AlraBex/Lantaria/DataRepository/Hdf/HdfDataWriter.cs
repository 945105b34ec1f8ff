/*
 * Writes data items into buffer files kept per buffer id and per data entity, and later merges
 * those files into the standard data files. BufferizeData sends each item to a writer it creates
 * the first time it sees a buffer and entity. When such a writer closes a file,
 * OnBufferFilesWriterFileClosed queues that file in _closedBufferDataFileMappingByEntity, and
 * ReintegrateBufferDataFiles takes the queued files and merges or moves each one.
 * StartBufferedFilesReintegration must be called before items are accepted: it computes the
 * per-entity cutoffs, runs one forced pass and starts the worker thread.
 * StopBufferedFilesReintegration joins that thread, runs a final forced pass and disposes the
 * writers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess;
using ch.AlraBex.Lantaria.DataRepository.Hdf.Common;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    /// <summary>
    /// Buffer writers are keyed by buffer id and entity, and the worker thread drains their closed
    /// files. The dictionaries below are each locked on themselves, because BufferizeData, the
    /// worker and the stop path all reach them from different threads.
    /// </summary>
    internal class HdfDataWriter : HdDataWriter, IHdfDataWriter
    {
        /// <summary>
        /// In a non-forced pass, a buffer file whose TimeRangeFrom is more than this long before
        /// LantariaEnvironment.Instance.Now is closed. For example, a file that started 70 seconds
        /// ago is closed, and one that started 50 seconds ago stays open.
        /// </summary>
        private static readonly TimeSpan _oldDataFileMaxDuration = TimeSpan.FromMinutes(1);
        private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(28247));

        #region Members

        /// <summary>
        /// Gates BufferizeData and is the exit condition of the worker loop.
        /// StartBufferedFilesReintegration sets it before the first pass and before the thread
        /// starts, and StopBufferedFilesReintegration clears it before pulsing the worker.
        /// </summary>
        private bool _isRunning;
        /// <summary>
        /// The longest time the worker waits between passes, unless it is pulsed earlier.
        /// </summary>
        private readonly int _reintegrationInterval = 10000; //[ms]

        private readonly HdfDataAccess _dataAccess;

        /// <summary>
        /// Holds one mapping per buffer id, reached through GetBufferDataFilesMapping(bufferId).
        /// The buffer writers' file-name callback reads it, and reintegration removes entries from
        /// it.
        /// </summary>
        private readonly HdfBufferDataFilesMapping _bufferDataFilesMapping;
        /// <summary>
        /// Queue of closed buffer files waiting for reintegration, keyed by data entity id. The
        /// constructor fills it from files already on disk, and OnBufferFilesWriterFileClosed adds
        /// to it. ReintegrateBufferDataFiles swaps each list for an empty one and never removes
        /// keys.
        /// </summary>
        private readonly Dictionary<System.Guid, List<IHdFileMapping>> _closedBufferDataFileMappingByEntity = new Dictionary<System.Guid, List<IHdFileMapping>>();

        /// <summary>
        /// The merge writer in ReintegrateBufferDataFile writes into this mapping. After each
        /// merge, all entries for that entity are removed from it.
        /// </summary>
        private readonly HdDataFilesMapping _temporaryDataFilesMapping;

        /// <summary>
        /// For each entity, the TimeRangeTo of the last standard file whose revision is older than
        /// the active one. BufferizeData drops any item at or before this time. Entities with no
        /// older-revision file have no entry and are not filtered.
        /// </summary>
        private readonly Dictionary<System.Guid, DateTime> _mostRecentDataTimestampOfOldestRevisionByDataEntityId = new Dictionary<System.Guid, DateTime>();

        #region Workers

        /// <summary>
        /// Maps buffer id to entity identifier to buffer writer. The outer dictionary is locked
        /// only to get or add a buffer, or to iterate over all buffers. Each inner dictionary is
        /// locked on its own, so work on one buffer does not hold the others.
        /// </summary>
        private readonly Dictionary<int, Dictionary<ILantariaDataEntityIdentifier, IHdDataFilesWriter>> _currentWriterByEntityByBufferId = new Dictionary<int, Dictionary<ILantariaDataEntityIdentifier, IHdDataFilesWriter>>();

        /// <summary>
        /// Monitor object only: the worker waits on it with a timeout, and
        /// StopBufferedFilesReintegration pulses it to cut the wait short.
        /// </summary>
        private readonly object _workerThreadSyncLock = new object();
        private MonitoredThread _bufferDataFilesReintagrator;

        #endregion

        /// <summary>
        /// Set only by StartBufferedFilesReintegration, and only while not running, before the
        /// cutoffs in _mostRecentDataTimestampOfOldestRevisionByDataEntityId are computed from it.
        /// </summary>
        private int _activeConfigurationRevision;

        #endregion

        #region Properties

        /// <summary>
        /// The standard mapping, the same instance passed to the base class. Merges and moves write
        /// their results into it.
        /// </summary>
        protected HdDataFilesMapping DataFilesMapping { get; }

        #endregion

        #region Ctors

        /// <summary>
        /// The base class receives the shared HdfFilesLocker instance, so each lock made here
        /// through FilesLocker, for buffer writers and for reintegration, comes from that one
        /// locker. A null dataAccess throws before any mapping is read.
        /// </summary>
        public HdfDataWriter(HdfDataAccess dataAccess, IEnumerable<IHdPackageAccess> packageAccesses, DataEntityCacheGroup dataEntityCacheGroup, IFilesArchive filesArchive, HdDataFilesMapping standardDataFilesMapping, IHdDataFileOptions dataFileOptions)
            : base(
                  filesArchive,
                  HdfFilesLocker<DataLockIdentifier>.Instance,
                  standardDataFilesMapping,
                  dataEntityCacheGroup,
                  packageAccesses,
                  dataFileOptions
                  )
        {
            this.DataFilesMapping = standardDataFilesMapping;

            this._dataAccess = dataAccess ?? throw new ArgumentNullException(global::StringTable.Get(32051));

            // Must be assigned before InitializeExistingBufferFiles, which reads it. That method
            // also uses DataEntityCacheGroup and FilesArchive, which the base constructor has
            // already set.
            this._bufferDataFilesMapping = this._dataAccess.BufferDataFilesMapping;
            this.InitializeExistingBufferFiles();

            this._temporaryDataFilesMapping = this._dataAccess.TemporaryFilesMapping;
        }

        #endregion

        #region IHdfDataWriter

        /// <summary>
        /// Each item passes three filters before it is written: the writer must be running, the
        /// item must be newer than its entity's old-revision cutoff, and a writer must exist or be
        /// creatable. Items that fail are dropped; only the first and third failures are logged.
        /// </summary>
        public void BufferizeData(ILantariaDataItem dataItem, int bufferId)
        {
            if (!this._isRunning)
            {
                _logger.Error(global::StringTable.Get(28715), dataItem.Configuration.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _, false, null, null));
                return;
            }

            lock (this._mostRecentDataTimestampOfOldestRevisionByDataEntityId)
            {
                // The comparison is inclusive. With a cutoff of 10:00:05, an item stamped 10:00:05
                // is dropped and one stamped 10:00:06 is written.
                if (this._mostRecentDataTimestampOfOldestRevisionByDataEntityId.TryGetValue(dataItem.Configuration.Id, out var idMostRecentData) &&
                    dataItem.TimeStamp <= idMostRecentData)
                {
                    return;
                }
            }

            Dictionary<ILantariaDataEntityIdentifier, IHdDataFilesWriter> currentWriterByBuffer;
            // The outer lock is held only for this get-or-add. It is released before the
            // per-buffer lock is taken.
            lock (this._currentWriterByEntityByBufferId)
            {
                if (!this._currentWriterByEntityByBufferId.TryGetValue(bufferId, out currentWriterByBuffer))
                {
                    currentWriterByBuffer = new Dictionary<ILantariaDataEntityIdentifier, IHdDataFilesWriter>();
                    this._currentWriterByEntityByBufferId.Add(bufferId, currentWriterByBuffer);
                }
            }

            IHdDataFilesWriter currentWriter;
            lock (currentWriterByBuffer)
            {
                if (!currentWriterByBuffer.TryGetValue(dataItem.EntityIdentifier, out currentWriter))
                {
                    // No buffer writer is created for an IDependantDataEntity. Its items are
                    // dropped without a log entry unless a writer for that identifier already
                    // exists.
                    if (dataItem.Configuration is IDependantDataEntity)
                    {
                        return;
                    }

                    // The file-name callback passes the paths of this entity's existing files in
                    // this buffer to GetNewBufferDataFilePath. The writer's lock is keyed on the
                    // configuration identifier id, which is the same key ReintegrateBufferDataFile
                    // uses for its write lock.
                    if (!this.DataFilesWriterFactory.TryGetFileWriter(dataItem.Configuration.Package,
                                               this.DataEntityCacheGroup,
                                               dataItem.Configuration.Id,
                                               this._bufferDataFilesMapping.GetBufferDataFilesMapping(bufferId),
                                               this.FilesLocker.CreateLock(new DataLockIdentifier(dataItem.Configuration.Identifier.Id)),
                                               (ILantariaDataEntityIdentifier identifier, out string fileName, out string variableSizeFileName) => fileName = GetNewBufferDataFilePath(bufferId, identifier, this._bufferDataFilesMapping.GetBufferDataFilesMapping(bufferId).TryGetFilesMappingsByEntity(dataItem.EntityIdentifier.Id, out IEnumerable<IHdFileMapping> existingFilesForDataEntity) ? existingFilesForDataEntity.Select(m => m.FilePath).ToArray() : Enumerable.Empty<string>(), out variableSizeFileName),
                                               out currentWriter))
                    {
                        _logger.Error(global::StringTable.Get(28769), dataItem.Configuration.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _, false, null, null));
                        return;
                    }
                    else
                    {
                        // The two cancel handlers set Cancel on every event they receive.
                        // FileClosed queues each file this writer closes for reintegration.
                        currentWriter.ClosingFileBecauseEnteredWriteLock += this.OnBufferOrTemporaryDataFilesWriterClosingFileBecauseEnteredWriteLock;
                        currentWriter.OpeningFile += this.OnDataFilesWriterOpeningFile;
                        currentWriter.FileClosed += this.OnBufferFilesWriterFileClosed;

                        currentWriterByBuffer.Add(dataItem.EntityIdentifier, currentWriter);
                    }
                }
            }

            // Written outside every lock of this class. Only the writer itself serializes
            // concurrent writes for the same entity.
            currentWriter.Write(dataItem);
        }

        /// <summary>
        /// Does nothing while already running, so a second call's revision is ignored. The order
        /// matters: the revision is set before the cutoffs are computed, the flag is set before the
        /// synchronous forced pass, and that pass reintegrates files queued by the constructor
        /// before the worker thread starts.
        /// </summary>
        public void StartBufferedFilesReintegration(int activeConfigurationRevision)
        {
            if (!this._isRunning)
            {
                this._activeConfigurationRevision = activeConfigurationRevision;
                this.SetMostRecentDataOfOldestRevisionByDataEntityId();

                this._isRunning = true;

                // Runs on the caller's thread with no delay between files. It closes every open
                // buffer file and reintegrates every queued file.
                this.ReintegrateBufferDataFiles(TimeSpan.Zero, true);

                this._bufferDataFilesReintagrator = new MonitoredThread(this.BufferDataFilesReintagrator, global::StringTable.Get(28920), false);
                this._bufferDataFilesReintagrator.Thread.Start();
            }
        }

        /// <summary>
        /// Does nothing when not running. The worker is joined before the final forced pass, so the
        /// two never reintegrate at the same time. The writers are then unsubscribed and disposed,
        /// and the dictionary is cleared so a later start creates fresh writers.
        /// </summary>
        public void StopBufferedFilesReintegration()
        {
            if (_isRunning)
            {
                _isRunning = false;

                lock (_workerThreadSyncLock)
                {
                    // Wakes the worker if it is inside Wait. If it is in the middle of a pass, it
                    // finishes that pass, reads the cleared flag and exits.
                    Monitor.Pulse(_workerThreadSyncLock);
                }

                _bufferDataFilesReintagrator.Thread.Join();
                // Closes any file still open and reintegrates everything queued up to this point,
                // on the stopping thread.
                ReintegrateBufferDataFiles(TimeSpan.Zero, true);

                lock (_currentWriterByEntityByBufferId)
                {
                    foreach (Dictionary<ILantariaDataEntityIdentifier, IHdDataFilesWriter> bufferWriters in this._currentWriterByEntityByBufferId.Values)
                    {
                        lock (bufferWriters)
                        {
                            bufferWriters.Values.ForEach(w =>
                            {
                                w.ClosingFileBecauseEnteredWriteLock -= this.OnBufferOrTemporaryDataFilesWriterClosingFileBecauseEnteredWriteLock;
                                w.OpeningFile -= this.OnDataFilesWriterOpeningFile;
                                w.FileClosed -= this.OnBufferFilesWriterFileClosed;

                                w.Dispose();
                            });
                        }
                    }

                    this._currentWriterByEntityByBufferId.Clear();
                }
            }
        }

        /// <summary>
        /// Runs a forced pass on the caller's thread, whether or not the worker is running.
        /// </summary>
        public void FlushBufferizedData()
        {
            this.ReintegrateBufferDataFiles(TimeSpan.Zero, true);
        }

        #endregion

        #region HdDataWriter

        /// <summary>
        /// Exceptions from stopping are logged, so base.Dispose still runs.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                this.StopBufferedFilesReintegration();
            }
            catch (Exception exception)
            {
                _logger.Error(exception, global::StringTable.Get(29106));
            }

            base.Dispose();
        }

        #endregion

        #region HdDataWriter<ITimerInfo>

        protected override string GetNewDataFilePath(ILantariaDataEntityIdentifier dataEntityIdentifier, IEnumerable<string> existingFilesOfTheSameDataEntity, out string variableSizeDataFilePath)
        {
            // Standard file names come from HdfDataProvider, based on the entity and the paths of
            // its existing files.
            return HdfDataProvider.GetNewDataFilePath(dataEntityIdentifier, existingFilesOfTheSameDataEntity, out variableSizeDataFilePath);
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Reads the existing files in the buffer folder structure, queues those of known data entities for reintegration
        /// and removes those of data entities that are no longer in the active configuration.
        /// </summary>
        private void InitializeExistingBufferFiles()
        {
            foreach (HdDataFilesMapping bufferDataFilesMapping in this._bufferDataFilesMapping.DataFilesMappings)
            {
                foreach (var fileMappingsByEntity in bufferDataFilesMapping.GetFilesMappingsByEntityId())
                {
                    // Only entities found in the active configuration are queued. Files of any
                    // other entity are deleted from the archive, along with their variable-size
                    // companions. Each failed delete is logged and skipped.
                    if (DataEntityCacheGroup.TryGetEntityFromActiveConfiguration(fileMappingsByEntity.Key, out var existingBufferedEntity, out _))
                    {
                        if (!this._closedBufferDataFileMappingByEntity.TryGetValue(existingBufferedEntity.Id, out var list))
                        {
                            list = new List<IHdFileMapping>();
                            this._closedBufferDataFileMappingByEntity.Add(existingBufferedEntity.Id, list);
                        }

                        // Appends to any list already built for the same entity id from another
                        // buffer, so files from several buffers share one queue entry.
                        list.AddRange(fileMappingsByEntity.Value.ToList());
                    }
                    else
                    {
                        foreach (IHdFileMapping orphanFile in fileMappingsByEntity.Value)
                        {
                            try
                            {
                                this.FilesArchive.RemoveFile(orphanFile.FilePath);
                            }
                            catch (Exception exception)
                            {
                                _logger.Error(exception, global::StringTable.Get(30335), orphanFile.FilePath);
                            }

                            if (orphanFile.HasVariableSizeData)
                            {
                                try
                                {
                                    this.FilesArchive.RemoveFile(orphanFile.VariableSizeDataFilePath);
                                }
                                catch (Exception exception)
                                {
                                    _logger.Error(exception, global::StringTable.Get(30335), orphanFile.VariableSizeDataFilePath);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the cutoff table from the standard mapping under its lock. For each entity it
        /// takes the last mapping, in enumeration order, whose revision is lower than the active
        /// revision. For example, with revisions 3, 3, 4 and active revision 4, the second
        /// revision-3 file's TimeRangeTo is used.
        /// </summary>
        private void SetMostRecentDataOfOldestRevisionByDataEntityId()
        {
            lock (this._mostRecentDataTimestampOfOldestRevisionByDataEntityId)
            {
                this._mostRecentDataTimestampOfOldestRevisionByDataEntityId.Clear();
                foreach (var fileMappingsByDataEntityId in this.DataFilesMapping.FilesMappingsByEntityId)
                {
                    HdFileMapping lastOldRevisionFile = fileMappingsByDataEntityId.Value.LastOrDefault(m => m.Revision < this._activeConfigurationRevision);
                    // Entities with no older-revision file get no entry, so BufferizeData does not
                    // filter them.
                    if (!Equals(lastOldRevisionFile, null))
                    {
                        this._mostRecentDataTimestampOfOldestRevisionByDataEntityId.Add(fileMappingsByDataEntityId.Key, lastOldRevisionFile.TimeRangeTo);
                    }
                }
            }
        }

        private static string GetNewBufferDataFilePath(int bufferId, ILantariaDataEntityIdentifier dataEntityIdentifier, IEnumerable<string> existingFilesOfTheSameDataEntity, out string variableSizeDataFilePath)
        {
            // Buffer file names come from HdfDataProvider and depend on the buffer id as well as
            // the entity.
            return HdfDataProvider.GetNewBufferDataFilePath(bufferId, dataEntityIdentifier, existingFilesOfTheSameDataEntity, out variableSizeDataFilePath);
        }

        /// <summary>
        /// The loop checks the flag only after a pass. The first pass therefore waits up to the
        /// interval, and a pulse from StopBufferedFilesReintegration still leads to one last
        /// non-forced pass before exit. Files in these passes are spaced 10 ms apart.
        /// </summary>
        private void BufferDataFilesReintagrator()
        {
            do
            {
                lock (this._workerThreadSyncLock)
                {
                    Monitor.Wait(this._workerThreadSyncLock, this._reintegrationInterval);
                }

                this.ReintegrateBufferDataFiles(TimeSpan.FromMilliseconds(10));
            } while (this._isRunning);
        }

        /// <summary>
        /// Runs three stages: close aged buffer files, take a snapshot of the queue, then
        /// reintegrate each file in the snapshot outside every lock. The forced flag closes every
        /// open file regardless of its age.
        /// </summary>
        private void ReintegrateBufferDataFiles(TimeSpan timeBetweenFileReintegration, bool forceAllFilesReintegration = false)
        {
            // Closes the current old buffered files for reintegration (marks the files as closed but do not release the file locks since the file can still be written).
            lock (this._currentWriterByEntityByBufferId)
            {
                foreach (Dictionary<ILantariaDataEntityIdentifier, IHdDataFilesWriter> bufferedWritersForAKindOfEntity in this._currentWriterByEntityByBufferId.Values)
                {
                    lock (bufferedWritersForAKindOfEntity)
                    {
                        foreach (IHdDataFilesWriter bufferedWriter in bufferedWritersForAKindOfEntity.Values)
                        {
                            IHdFileMapping currentFile = bufferedWriter.CurrentFile;
                            // Because | binds tighter than &&, this reads currentFile != null &&
                            // (age > limit | forced). A writer with no open file is skipped even
                            // in a forced pass.
                            if (currentFile != null &&
                                LantariaEnvironment.Instance.Now - currentFile.TimeRangeFrom > _oldDataFileMaxDuration | forceAllFilesReintegration)
                            {
                                try
                                {
                                    bufferedWriter.CloseFile(currentFile);
                                }
                                catch (Exception exception)
                                {
                                    // A failed close is logged and the loop moves on to the next
                                    // writer.
                                    _logger.Error(exception, global::StringTable.Get(30256), currentFile.FilePath);
                                }
                            }
                        }
                    }
                }
            }

            Dictionary<Guid, List<IHdFileMapping>> fileToReintegrateByDataEntityId;
            // The copy keeps the existing list objects, and each key then gets a new empty list.
            // Files closed while reintegration runs land in the new lists and wait for the next
            // pass.
            lock (this._closedBufferDataFileMappingByEntity)
            {
                fileToReintegrateByDataEntityId = new Dictionary<Guid, List<IHdFileMapping>>(this._closedBufferDataFileMappingByEntity);
                foreach (Guid dataEntityId in this._closedBufferDataFileMappingByEntity.Keys.ToArray())
                {
                    this._closedBufferDataFileMappingByEntity[dataEntityId] = new List<IHdFileMapping>();
                }
            }

            foreach (var fileMappingsByEntity in fileToReintegrateByDataEntityId)
            {
                // A file whose reintegration throws is logged. It has already left the queue, so
                // later passes do not pick it up again.
                fileMappingsByEntity.Value.ForEach(m =>
                {
                    try
                    {
                        this.ReintegrateBufferDataFile(fileMappingsByEntity.Key, m);
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception, global::StringTable.Get(29509), m.FilePath);
                    }

                    // The sleep comes after every file, including the last. A zero span, as in
                    // forced passes, does not wait.
                    Thread.Sleep(timeBetweenFileReintegration);
                });
            }
        }

        /// <summary>
        /// Dropping the buffer file when its entity is gone is the only step outside the write
        /// lock. Otherwise the file is merged with overlapping standard files or moved into place
        /// while the entity's write lock is held.
        /// </summary>
        private void ReintegrateBufferDataFile(Guid dataEntityId, IHdFileMapping fileMappingToReintegrate)
        {
            if (!DataEntityCacheGroup.TryGetEntityFromActiveConfiguration(dataEntityId, out IDataEntity dataEntity, out _))
            {
                // The data entity might have been removed in the new configuration, it is not possible to reconciliate the buffer.
                this._bufferDataFilesMapping.RemoveFileMappings(dataEntityId, fileMappingToReintegrate);
                // The mapping is removed before the files, and no exception here is caught
                // locally. The caller logs it.
                this.FilesArchive.RemoveFile(fileMappingToReintegrate.FilePath);
                if (fileMappingToReintegrate.HasVariableSizeData)
                {
                    this.FilesArchive.RemoveFile(fileMappingToReintegrate.VariableSizeDataFilePath);
                }

                _logger.Error(global::StringTable.Get(30409));
                return;
            }

            IFilesLock writeLock = this.FilesLocker.CreateLock(new DataLockIdentifier(dataEntity.Identifier.Id));
            // Taken before the try block, so ExitWriteLock in finally runs only once the lock is
            // held. BufferizeData's writers use the same key, and their
            // ClosingFileBecauseEnteredWriteLock events are answered by the cancel handler.
            writeLock.EnterWriteLock(Guid.NewGuid(), null, true);
            try
            {
                Stopwatch timer = new Stopwatch();
                timer.Start();

                // Only standard files of this entity whose time range overlaps the buffer file
                // take part in the merge.
                var overlappingFiles = this.DataFilesMapping.TryGetFilesMapping(dataEntity.Identifier, out var existingStandardFilesMappings)
                    ? existingStandardFilesMappings.Where(m => m.IsTimeRangeOverlaping(fileMappingToReintegrate)).ToArray()
                    : Array.Empty<IHdFileMapping>();
                if (overlappingFiles.Any())
                {
                    // Captured by the file-name callback below. The loop sets it to the standard
                    // file being merged, so each temporary file the writer opens is named after
                    // that file. The callback throws if a file is opened before the first
                    // assignment.
                    IHdFileMapping currentFileOverlappingWithBufferFiles = null;
                    Dictionary<string, string> tempFilesToMove = new Dictionary<string, string>();
                    if (this.DataFilesWriterFactory.TryGetFileWriter(dataEntity.Package,
                                              this.DataEntityCacheGroup,
                                              dataEntity.Id,
                                              this._temporaryDataFilesMapping,
                                              writeLock,
                                              (ILantariaDataEntityIdentifier identifier, out string fileName, out string variableSizeFileName) =>
                                              {
                                                  if (currentFileOverlappingWithBufferFiles == null)
                                                  {
                                                      throw new InvalidOperationException();
                                                  }

                                                  // Each temporary file keeps the standard file's name
                                                  // inside a fixed folder. tempFilesToMove maps that
                                                  // temporary path to the standard path it later
                                                  // replaces.
                                                  fileName = Path.Combine(global::StringTable.Get(29669), new FileInfo(currentFileOverlappingWithBufferFiles.FilePath).Name) ?? "";
                                                  variableSizeFileName = currentFileOverlappingWithBufferFiles.HasVariableSizeData
                                                      ? Path.Combine(global::StringTable.Get(29669), new FileInfo(currentFileOverlappingWithBufferFiles.VariableSizeDataFilePath).Name) ?? ""
                                                      : null;

                                                  tempFilesToMove.Add(fileName, currentFileOverlappingWithBufferFiles.FilePath);
                                                  if (variableSizeFileName != null)
                                                  {
                                                      tempFilesToMove.Add(variableSizeFileName, currentFileOverlappingWithBufferFiles.VariableSizeDataFilePath);
                                                  }
                                              },
                                              out IHdDataFilesWriter tempFilesWriter))
                    {
                        using (tempFilesWriter)
                        {
                            tempFilesWriter.ClosingFileBecauseEnteredWriteLock += this.OnBufferOrTemporaryDataFilesWriterClosingFileBecauseEnteredWriteLock;
                            tempFilesWriter.OpeningFile += this.OnDataFilesWriterOpeningFile;
                            tempFilesWriter.MaximumFileCheckEnabled = false; //// since all overlapping files probably have already a file size superior to the maximum
                            tempFilesWriter.MaximumStandardFileSizeInBytes *= 2; //// temporary files for bufferization will store data for several file of the buffer, extending the default size of *2 is reasonable
                            tempFilesWriter.MaximumVariableFileSizeInBytes *= 2; //// temporary files for bufferization will store data for several file of the buffer, extending the default size of *2 is reasonable

                            using (var bufferedReader = this._dataAccess.GetReader(new[] { fileMappingToReintegrate }, dataEntity, false, true))
                            {
                                // Merging starts only if the buffer file yields at least one item.
                                // If it is empty, nothing is written, tempFilesToMove stays empty,
                                // and only the buffer file is removed below.
                                if (bufferedReader.TryRead(out ILantariaDataItem bufferedItem))
                                {
                                    for (int i = 0; i < overlappingFiles.Length; i++)
                                    {
                                        currentFileOverlappingWithBufferFiles = overlappingFiles[i];

                                        using (var reader = this._dataAccess.GetReader(new[] { currentFileOverlappingWithBufferFiles }, dataEntity, false, true))
                                        {
                                            ILantariaDataItem currentItem = null;
                                            // Merges two sorted streams. currentItem is kept
                                            // across iterations when the buffered item is earlier,
                                            // so a new standard item is read only after the
                                            // current one has been consumed. With standard items
                                            // 1, 3, 5 and buffered items 2, 3, 6, the loop writes
                                            // 1, 2(b), 3, 5 and leaves 6 for after the loop.
                                            while (currentItem != null || reader.TryRead(out currentItem))
                                            {
                                                if (bufferedItem == null)
                                                {
                                                    tempFilesWriter.Write(currentItem);
                                                    currentItem = null;
                                                    continue;
                                                }

                                                // On equal timestamps the standard item is kept and
                                                // the buffered one is discarded.
                                                if (currentItem.TimeStamp == bufferedItem.TimeStamp)
                                                {
                                                    tempFilesWriter.Write(currentItem);
                                                    currentItem = null;
                                                    bufferedReader.TryRead(out bufferedItem);
                                                    continue;
                                                }

                                                if (currentItem.TimeStamp < bufferedItem.TimeStamp)
                                                {
                                                    tempFilesWriter.Write(currentItem);
                                                    currentItem = null;
                                                    continue;
                                                }

                                                tempFilesWriter.Write(bufferedItem);
                                                // The buffered item is written into the file that
                                                // will replace
                                                // currentFileOverlappingWithBufferFiles, so its
                                                // timestamp is passed to that standard mapping.
                                                this.DataFilesMapping.SetMappingInformation(currentFileOverlappingWithBufferFiles, bufferedItem.TimeStamp);
                                                bufferedReader.TryRead(out bufferedItem);
                                            }
                                        }

                                        // Close all files of the current temporary file writer to avoid having 2 temporary files that should be merged into only one standard file (otherwise the integration is lagging behind...)
                                        if (i + 1 < overlappingFiles.Length && tempFilesWriter.CurrentFile != null)
                                        {
                                            tempFilesWriter.CloseFile(tempFilesWriter.CurrentFile);
                                        }
                                    }

                                    //// Write remaining buffer items in the temporary files, the data files which are completly after the buffer files
                                    if (bufferedItem != null)
                                    {
                                        // Buffered items later than every overlapping file are
                                        // appended to the last file's temporary copy and recorded
                                        // on its mapping.
                                        var newerOverlappingFile = overlappingFiles.Last();
                                        do
                                        {
                                            tempFilesWriter.Write(bufferedItem);
                                            this.DataFilesMapping.SetMappingInformation(newerOverlappingFile, bufferedItem.TimeStamp);
                                        } while (bufferedReader.TryRead(out bufferedItem));
                                    }

                                    // The last temporary file is closed here, before the writer is
                                    // disposed and before the temporary files are moved.
                                    if (tempFilesWriter.CurrentFile != null)
                                    {
                                        tempFilesWriter.CloseFile(tempFilesWriter.CurrentFile);
                                    }
                                }
                            }

                            // FileClosed was never subscribed on this writer, so files it closes
                            // are never queued as buffer files.
                            tempFilesWriter.ClosingFileBecauseEnteredWriteLock -= this.OnBufferOrTemporaryDataFilesWriterClosingFileBecauseEnteredWriteLock;
                            tempFilesWriter.OpeningFile -= this.OnDataFilesWriterOpeningFile;
                        }

                        // Runs only when the merge writer was created. The buffer file is removed
                        // first, and then each temporary file overwrites its standard path.
                        this._bufferDataFilesMapping.RemoveFileMappings(dataEntity.Id, fileMappingToReintegrate);
                        this.FilesArchive.RemoveFile(fileMappingToReintegrate.FilePath);
                        if (fileMappingToReintegrate.HasVariableSizeData)
                        {
                            this.FilesArchive.RemoveFile(fileMappingToReintegrate.VariableSizeDataFilePath);
                        }

                        foreach (KeyValuePair<string, string> sourceAndDestination in tempFilesToMove)
                        {
                            this.FilesArchive.MoveFile(sourceAndDestination.Key, sourceAndDestination.Value);
                        }

                        // The files at these mapped paths were just replaced by the merged
                        // temporary files, so both stored end-of-file positions are set to -1.
                        overlappingFiles.ForEach(f =>
                        {
                            f.InterndralaNixbleFileEndOfFilePosition = -1;
                            f.InternalEndOfFilePosition = -1;
                        });
                    }

                    // Clears this entity's temporary mappings whether or not a merge writer was
                    // created.
                    this._temporaryDataFilesMapping.RemoveFileMappings(dataEntity.Identifier);

                    timer.Stop();
                    _logger.Debug(global::StringTable.Get(30499), fileMappingToReintegrate.FilePath, fileMappingToReintegrate.TimeRangeFrom, fileMappingToReintegrate.TimeRangeTo, string.Join(global::StringTable.Get(26811), overlappingFiles.OfType<IHdFileMapping>()), timer.ElapsedMilliseconds);
                }
                else
                {
                    //// There is no other files than the buffer files to merge with. So move the buffer file to the standard location.
                    this.NewFileNamesGetter()(dataEntity.Identifier, out string bufferFilePath, out string bufferVariableFilePath);
                    // The target names come from the base class's NewFileNamesGetter, so the
                    // buffer file becomes a new standard file of the entity's current revision.
                    this.FilesArchive.MoveFile(fileMappingToReintegrate.FilePath, bufferFilePath);
                    if (fileMappingToReintegrate.HasVariableSizeData)
                    {
                        this.FilesArchive.MoveFile(fileMappingToReintegrate.VariableSizeDataFilePath, bufferVariableFilePath);
                    }

                    var dataFileDefinition = this.GetDataFileDefinition(dataEntity);
                    IHdFileMapping newDataFileMapping = this.DataFilesMapping.CreateFileMapping(dataEntity.Identifier, bufferFilePath, dataFileDefinition, fileMappingToReintegrate.HasVariableSizeData ? bufferVariableFilePath : null, dataEntity.Revision);
                    // Passing TimeRangeFrom and then TimeRangeTo gives the new mapping both ends
                    // of the buffer file's time range.
                    this.DataFilesMapping.SetMappingInformation(newDataFileMapping, fileMappingToReintegrate.TimeRangeFrom);
                    this.DataFilesMapping.SetMappingInformation(newDataFileMapping, fileMappingToReintegrate.TimeRangeTo);
                    this._bufferDataFilesMapping.RemoveFileMappings(dataEntity.Id, fileMappingToReintegrate);

                    timer.Stop();
                    _logger.Debug(global::StringTable.Get(26758), fileMappingToReintegrate.FilePath, fileMappingToReintegrate.TimeRangeFrom, fileMappingToReintegrate.TimeRangeTo, newDataFileMapping.FilePath, timer.ElapsedMilliseconds);
                }
            }
            finally
            {
                // Released on every path, including when a move or merge throws.
                writeLock.ExitWriteLock();
            }
        }

        #endregion

        #region Temporary files writers events

        /// <summary>
        /// Called when a buffer writer closes a file. It queues that file under the writer's entity
        /// id and creates the list on first use.
        /// </summary>
        private void OnBufferFilesWriterFileClosed(IHdDataFilesWriter sender, EventArgs<IHdFileMapping> args)
        {
            lock (this._closedBufferDataFileMappingByEntity)
            {
                if (!this._closedBufferDataFileMappingByEntity.TryGetValue(sender.DataEntityId, out var existingFileMappingsForEntity))
                {
                    existingFileMappingsForEntity = new List<IHdFileMapping>();
                    this._closedBufferDataFileMappingByEntity.Add(sender.DataEntityId, existingFileMappingsForEntity);
                }

                existingFileMappingsForEntity.Add(args.Data);
            }
        }

        /// <summary>
        /// Sets Cancel on every ClosingFileBecauseEnteredWriteLock event, so buffer and temporary
        /// writers decline a close requested because of the write lock.
        /// </summary>
        private void OnBufferOrTemporaryDataFilesWriterClosingFileBecauseEnteredWriteLock(IHdDataFilesWriter sender, EventArgs<IHdFileMapping, CancelEventArgs> args) => args.Data2.Cancel = true;

        /// <summary>
        /// Sets Cancel on every OpeningFile event from buffer, temporary and merge writers.
        /// </summary>
        private void OnDataFilesWriterOpeningFile(IHdDataFilesWriter sender, EventArgs<CancelEventArgs> args) => args.Data.Cancel = true;

        #endregion
    }
}
