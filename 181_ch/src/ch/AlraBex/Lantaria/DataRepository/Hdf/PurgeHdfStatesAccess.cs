/*
 * Removes closed states that fall inside a time range from the state files of one content type,
 * rewriting each affected file. Purge takes an upgradeable read lock and collects the file
 * mappings of matching definitions whose span overlaps the range. Only when there are some does it
 * take a write lock on them. Each mapping is rewritten by PurgeStateFile: states to keep are
 * streamed into a writer that creates a temporary file through the caller-owned temporary mapping,
 * and that file then replaces the original, or the original is removed when nothing is kept. The
 * bytes freed per file and the earliest and latest purged timestamps are combined into the
 * returned PurgeInformation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using ch.AlraBex.Lantaria.DataRepository.Hdf.Common;
using ch.AlraBex.Lantaria.DataRepository.Hdf.Properties;
using ch.AlraBex.Lantaria.DataRepository.Hdf.StatesInfra;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    class PurgeHdfStatesAccess
    {
        readonly IHdStatesFilesMapping _filesMapping;
        readonly DataRepositoryContentIdentifier _contentIdentifier;
        readonly TimeRange _timeRange;
        readonly IEnumerable<IHdStatesFileDefinition> _stateFilesDefinitions;
        readonly IFilesArchive _filesArchive;
        readonly IHdStatesFileOptions _statesFileOptions;
        readonly HdfStatesAccess _hdfStatesAccess;
        readonly ch.AlraBex.Lantaria.Common.Configuration.Cache.StateEntityCacheGroup _stateEntityCacheGroup;

        /// <summary>
        /// Owned and reused by the caller across purges. Each rewrite registers its temporary file
        /// here rather than in _filesMapping, so this mapping is emptied before each use and the
        /// created entry is removed afterwards.
        /// </summary>
        readonly HdStatesFilesMapping _temporaryStatesFilesMapping;

        static Logger _logger = LoggerProvider.GetLogger(nameof(PurgeHdfStatesAccess));

        /// <summary>
        /// Every argument except timeRange and stateEntityCacheGroup is rejected with
        /// ArgumentNullException when null; stateEntityCacheGroup is passed on unchecked to the
        /// states writer.
        /// </summary>
        public PurgeHdfStatesAccess(IHdStatesFilesMapping filesMapping, DataRepositoryContentIdentifier contentIdentifier, TimeRange timeRange, IEnumerable<IHdStatesFileDefinition> statesFileDefinitions, IFilesArchive filesArchive, IHdStatesFileOptions statesFileOptions, HdfStatesAccess statesAccess, ch.AlraBex.Lantaria.Common.Configuration.Cache.StateEntityCacheGroup stateEntityCacheGroup, HdStatesFilesMapping temporaryStatesFilesMapping)
        {
            _filesMapping = filesMapping ?? throw new ArgumentNullException(nameof(filesMapping));
            _contentIdentifier = contentIdentifier ?? throw new ArgumentNullException(nameof(contentIdentifier));
            _timeRange = timeRange;
            _stateFilesDefinitions = statesFileDefinitions  ?? throw new ArgumentNullException(nameof(statesFileDefinitions));
            _filesArchive = filesArchive ?? throw new ArgumentNullException(nameof(filesArchive));
            _statesFileOptions = statesFileOptions ?? throw new ArgumentNullException(nameof(statesFileOptions));
            _hdfStatesAccess = statesAccess ?? throw new ArgumentNullException(nameof(statesAccess));
            _stateEntityCacheGroup = stateEntityCacheGroup;
            _temporaryStatesFilesMapping = temporaryStatesFilesMapping ?? throw new ArgumentNullException(nameof(temporaryStatesFilesMapping));
        }

        public PurgeInformation Purge()
        {
            long purgedSizeInBytes = 0;
            DateTime? firstEntry = null;
            DateTime? lastEntry = null;

            var stateLock = HdfFilesLocker<StateLockIdentifier>.Instance.CreateLock(HdStatesProvider.GetLockIdentifiers(null, null));

            // The upgradeable read lock covers collecting the mappings and is then upgraded to a
            // write lock on just those mappings before any file is rewritten; both locks are
            // released in finally blocks, in reverse order.
            stateLock.EnterUpgradeableReadLock();

            try
            {
                var fileMappingToPurgeList = new List<IHdFileMapping>();

                // Only definitions whose content identifier equals the one given to the
                // constructor are purged.
                foreach (var fileDefinition in _stateFilesDefinitions.Where(d => d.FileContentIdentifier.Equals(_contentIdentifier)))
                {
                    fileMappingToPurgeList.AddRange(GetFileMappingsToPurge(fileDefinition, _timeRange));
                }

                // With nothing overlapping the range, no write lock is taken and the result has
                // null dates and 0 bytes.
                if (fileMappingToPurgeList.Any())
                {
                    stateLock.EnterWriteLock(Guid.NewGuid(), fileMappingToPurgeList, false);
                    try
                    {
                        foreach (var fileMapping in fileMappingToPurgeList)
                        {
                            // PurgeFileMapping logs and absorbs its own failures, so one broken
                            // file does not stop the remaining ones from being purged.
                            var purgeInformation = PurgeFileMapping(fileMapping, stateLock);

                            purgedSizeInBytes += purgeInformation.PurgedSizeInBytes;

                            // The totals keep the earliest first entry and the latest last entry
                            // across files, e.g. files purged over 08:00–09:00 and 07:30–08:30
                            // give 07:30 and 09:00.
                            UpdateFirstEntry(ref firstEntry, purgeInformation.FirstEntry);
                            UpdateLastEntry(ref lastEntry, purgeInformation.LastEntry);
                        }
                    }
                    finally
                    {
                        stateLock.ExitWriteLock();
                    }
                }
            }
            finally
            {
                stateLock.ExitUpgradeableReadLock();
            }

            return new PurgeInformation(firstEntry, lastEntry, purgedSizeInBytes);
        }

        IEnumerable<IHdFileMapping> GetFileMappingsToPurge(IHdStatesFileDefinition statesFileDefinition, TimeRange timeRange)
        {
            // Mappings are looked up by the definition's identifier and kept when the range
            // overlaps their from/to span; a type with no mappings yields an empty sequence.
            if (_filesMapping.TryGetFilesMappingsByFileType(statesFileDefinition.FileContentIdentifier.Identifier, out var filesMappings))
            {
                // We copy filesMappings to a new list because we will update them while purge process. The enumerator does not support that
                return filesMappings.Where(f => timeRange.IsTimeRangeOverlaping(f.TimeRangeFrom, f.TimeRangeTo)).ToList();
            }
            return Enumerable.Empty<IHdFileMapping>();
        }

        /// <summary>
        /// Keeps the earliest non-null value. While firstEntry is null it takes the candidate as
        /// is, even a null one; after that a null candidate changes nothing. Example: null, then
        /// 10:00 gives 10:00, then 09:00 gives 09:00, then null leaves 09:00.
        /// </summary>
        static void UpdateFirstEntry(ref DateTime? firstEntry, DateTime? potentialFirstEntry)
        {
            if (firstEntry == null || (potentialFirstEntry != null && potentialFirstEntry < firstEntry))
            {
                firstEntry = potentialFirstEntry;
            }
        }

        /// <summary>
        /// Mirror of UpdateFirstEntry that keeps the latest non-null value, e.g. 10:00 followed by
        /// 11:00 gives 11:00.
        /// </summary>
        static void UpdateLastEntry(ref DateTime? lastEntry, DateTime? potentialLastEntry)
        {
            if (lastEntry == null || (potentialLastEntry != null && potentialLastEntry > lastEntry))
            {
                lastEntry = potentialLastEntry;
            }
        }

        /// <summary>
        /// Measures the files before and after rewriting one mapping. If anything throws, the error
        /// is logged with the file path, and any dates PurgeStateFile already recorded are returned
        /// with a purged size of 0.
        /// </summary>
        PurgeInformation PurgeFileMapping(IHdFileMapping fileMapping, IFilesLock stateLock)
        {
            DateTime? firstEntry = null;
            DateTime? lastEntry = null;
            long purgedSizeInBytes = 0;

            try
            {
                var fileSizeBeforePurge = GetFileSizeInBytes(fileMapping);

                PurgeStateFile(fileMapping, stateLock, ref firstEntry, ref lastEntry);

                var fileSizeAfterPurge = GetFileSizeInBytes(fileMapping);

                // Example: 10,000 bytes before and 4,000 after give 6,000. When the file is
                // removed entirely, its later size counts as 0, so all 10,000 are reported.
                purgedSizeInBytes += fileSizeBeforePurge - fileSizeAfterPurge;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, Properties.Resources.CVFTXTUJEU, fileMapping.FilePath);
            }

            return new PurgeInformation(firstEntry, lastEntry, purgedSizeInBytes);
        }

        /// <summary>
        /// Size on disk of a mapping: its main file plus, when it has variable-size data, that
        /// second file, both resolved under the archive path; a missing file adds 0.
        /// </summary>
        public long GetFileSizeInBytes(IHdFileMapping fileMapping)
        {
            var fileInfo = new FileInfo(Path.Combine(_filesArchive.ArchivePath, fileMapping.FilePath));

            long size = fileInfo.Exists ? fileInfo.Length : 0;

            if (fileMapping.HasVariableSizeData)
            {
                fileInfo = new FileInfo(Path.Combine(_filesArchive.ArchivePath, fileMapping.VariableSizeDataFilePath));

                size += fileInfo.Exists ? fileInfo.Length : 0;
            }

            return size;
        }

        /// <summary>
        /// Rewrites one state file without its purged states and reports their first and last
        /// timestamps through firstDate and lastDate.
        /// </summary>
        void PurgeStateFile(IHdFileMapping fileMappingToPurge, IFilesLock filesLock, ref DateTime? firstDate, ref DateTime? lastDate)
        {
            string fileToPurgeGroupName;
            // The writer needs a group name, which is looked up in the temporary mapping; without
            // one the rewrite stops before anything is read.
            if (!_temporaryStatesFilesMapping.TryGetGroupName(fileMappingToPurge, out fileToPurgeGroupName))
            {
                throw new InvalidOperationException($"Mapping {fileMappingToPurge} should have a group name");
            }

            // Set only when the writer calls GetNewFileName; the end of this method treats null as
            // meaning no kept state was written.
            string tempFileName = null;
            // Supplies the writer's new file path in the temporary files directory, under the
            // purged file's own name. For gateway configurations the path goes inside a subfolder
            // named after the configuration identifier. Each call overwrites tempFileName, so the
            // last path requested is the one moved back.
            string GetNewFileName(LantariaConfigurationIdentifier identifier, string fileName, int revision)
            {
                if (identifier.IsGatewayConfiguration)
                {
                    tempFileName = Path.Combine(LantariaEnvironment.TemporaryFilesDirectoryPath, identifier.ConfigurationIdentifier.ToString(), new FileInfo(fileMappingToPurge.FilePath).Name);
                }
                else
                {
                    tempFileName = Path.Combine(LantariaEnvironment.TemporaryFilesDirectoryPath, new FileInfo(fileMappingToPurge.FilePath).Name);
                }
                return tempFileName;
            }

            // _temporaryStatesFilesMapping is owned by the caller and will be reuse multiple time, so we need to clean before usage
            if (_temporaryStatesFilesMapping.FileMappings.Any())
            {
                // Leftover temporary mappings are logged by path as a warning before being
                // removed.
                _logger.Warning(Properties.Resources.CVFTXTUIFC + string.Join(", ", _temporaryStatesFilesMapping.FileMappings.Select(f => f.FilePath)) + Properties.Resources.CVFTXTUIFD);
                foreach (var itemToRemove in _temporaryStatesFilesMapping.FileMappings.ToList())
                {
                    _temporaryStatesFilesMapping.RemoveFileMapping(itemToRemove);
                } 
            }

            // The writer targets the temporary mapping, so kept states go to a new file rather
            // than the one being read, under the same lock that Purge holds.
            using (var hdfStatesWriter = HdStatesProvider.CreateWriter(fileToPurgeGroupName, filesLock,
                                                                       _filesArchive,
                                                                       _temporaryStatesFilesMapping,
                                                                       _statesFileOptions,
                                                                       GetNewFileName, _stateEntityCacheGroup))
            {
                hdfStatesWriter.MaximumFileCheckEnabled = false;

                // Only the first purged state of this file is checked against firstDate, so the
                // earliest begin is taken from the first purged state the reader returns.
                bool firstState = true;

                using (var statesReader = _hdfStatesAccess.GetReader(new[] { fileMappingToPurge }, true))
                {

                    // The mapping's timestamps are cleared and then rebuilt from the kept states
                    // only, so afterwards they span just what remains in the file.
                    _filesMapping.ClearMappingTimestamps(fileMappingToPurge);

                    while (statesReader.TryRead(out var state))
                    {
                        // A state is dropped only when it is closed and IsTimeRangeInside accepts
                        // its begin and end; open states and all others are copied to the new
                        // file.
                        if (state.IsClosed && _timeRange.IsTimeRangeInside(state.TimeStampBegin, state.TimeStampEnd))
                        {
                            if (firstState)
                            {
                                if (firstDate == null || state.TimeStampBegin < firstDate.Value)
                                {
                                    firstDate = state.TimeStampBegin;
                                }

                                firstState = false;
                            }

                            // Every purged state can push lastDate later, unlike firstDate, which
                            // only the first purged state can set.
                            if (lastDate == null || state.TimeStampEnd > lastDate)
                            {
                                lastDate = state.TimeStampEnd;
                            }
                        }
                        else
                        {
                            _filesMapping.SetMappingInformation(fileMappingToPurge, state.TimeStampBegin, state.TimeStampEnd);
                            hdfStatesWriter.Insert(state);
                        }
                    }

                }
            }

            // This runs after both using blocks, so the reader and writer are disposed before the
            // temporary file replaces the original.
            if (tempFileName != null)
            {
                // Delete file to purge and rename temporary
                _filesArchive.MoveFile(tempFileName, fileMappingToPurge.FilePath);

                // purge file is the only file in the purging mapping, so we can get the only created mapping
                var fileMappingTemp = _temporaryStatesFilesMapping.FileMappings.FirstOrDefault(f => Equals(f.FilePath, tempFileName));
                // If the temporary mapping holds no entry for the moved file, a warning lists the
                // paths it does hold and nothing is removed.
                if (fileMappingTemp == null)
                {
                    _logger.Warning(Properties.Resources.CVFTXTTUTD + tempFileName + Properties.Resources.CVFTXTTUTE + string.Join(", ", _temporaryStatesFilesMapping.FileMappings.Select(f => f.FilePath)));
                }
                else
                {
                    _temporaryStatesFilesMapping.RemoveFileMapping(fileMappingTemp);
                }

                // Update info
                fileMappingToPurge.InternalEndOfFilePosition = -1;
                fileMappingToPurge.InterndralaNixbleFileEndOfFilePosition = -1;
            }
            else
            {
                // There are no more states to save so delete file definitely
                _filesMapping.RemoveFileMapping(fileMappingToPurge);
                _filesArchive.RemoveFile(fileMappingToPurge.FilePath);
            }
        }
    }
}
