/*
 * Removes stored events that fall inside a time range from the archive of event files, and reports
 * how many bytes were freed and the earliest and latest removed timestamps. Purge picks the file
 * mappings of the matching content identifier whose time span overlaps the range, then handles
 * each one under a write lock. A mapping lying wholly inside the range has its files and mapping
 * entry deleted. One only partly inside is rewritten through temporary files that keep just the
 * events outside the range. Sizes measured before and after each mapping give the freed bytes, and
 * the per-mapping dates are merged into one result.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using ch.AlraBex.Lantaria.DataRepository.Hdf.Common;
using System;
using System.Collections.Generic;
using System.Linq;


namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    /// <summary>
    /// An instance is bound to one content identifier and one time range at construction, and each
    /// Purge call applies that same range.
    /// </summary>
    internal class HdfEventsPurger
    {
        private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger(StringTable.Get(24787));
        private readonly IHdEventsFilesMapping _filesMapping;
        private readonly DataRepositoryContentIdentifier _contentIdentifier;
        private readonly TimeRange _timeRange;
        /// <summary>
        /// Filtered in Purge to the definitions whose FileContentIdentifier equals
        /// _contentIdentifier; the others are ignored.
        /// </summary>
        private readonly IEnumerable<IHdEventsFileDefinition> _eventFilesDefinitions;
        private readonly IFilesArchive _filesArchive;
        private readonly IHdEventsFileOptions _eventsFileOptions;
        /// <summary>
        /// Supplies the reader that streams a mapping's existing events during a partial purge.
        /// </summary>
        private readonly HdfEventsFilesMappingTemporary _eventsAccess;
        private readonly EventEntityCacheGroup _eventEntityCacheGroup;
        /// <summary>
        /// Handed to the events writer that builds the temporary rewritten files.
        /// </summary>
        private readonly IHdEventsFilesMapping _temporaryDataFilesMapping;
    public HdfEventsPurger(IHdEventsFilesMapping filesMapping, DataRepositoryContentIdentifier contentIdentifier, TimeRange timeRange, IEnumerable<IHdEventsFileDefinition> eventsFileDefinitions, IFilesArchive filesArchive, IHdEventsFileOptions eventsFileOptions, HdfEventsFilesMappingTemporary eventAccess, EventEntityCacheGroup eventEntityCacheGroup, IHdEventsFilesMapping temporaryStatesFilesMapping)
        {
            _filesMapping = filesMapping ?? throw new ArgumentNullException(StringTable.Get(24662));
            _contentIdentifier = contentIdentifier ?? throw new ArgumentNullException(StringTable.Get(24665));
            _timeRange = timeRange;
            _eventFilesDefinitions = eventsFileDefinitions;
            _filesArchive = filesArchive ?? throw new ArgumentNullException(StringTable.Get(24631));
            _eventsFileOptions = eventsFileOptions ?? throw new ArgumentNullException(StringTable.Get(24632));
            _eventsAccess = eventAccess ?? throw new ArgumentNullException(StringTable.Get(24598));
            _eventEntityCacheGroup = eventEntityCacheGroup ?? throw new ArgumentNullException(StringTable.Get(24598));
            _temporaryDataFilesMapping = temporaryStatesFilesMapping ?? throw new ArgumentNullException(StringTable.Get(24602));
        }

        public PurgeInformation Purge()
        {
            long purgedSize = 0;
            DateTime? firstEntry = null;
            DateTime? lastEntry = null;
            // One lock object guards the whole purge: it is held in upgradeable read mode while
            // candidates are collected and is raised to write mode only when there is something to
            // purge, so an empty selection never takes the write lock.
            IFilesLock eventLock = HdfFilesLocker<EventLockIdentifier>.Instance.CreateLock(HdEventsProvider.GetLockIdentifiers(null, null));

            eventLock.EnterUpgradeableReadLock();
            try
            {
                List<IHdFileMapping> fileMappings = new List<IHdFileMapping>();
                foreach (IHdEventsFileDefinition eventsFileDefinition in _eventFilesDefinitions.Where(d => d.FileContentIdentifier.Equals(_contentIdentifier)))
                {
                    // Each matching definition adds the mappings under its identifier whose time
                    // span overlaps the range.
                    fileMappings.AddRange(GetFileMappingsToPurge(eventsFileDefinition, _timeRange));
                }

                if (fileMappings.Any())
                {
                    // The write lock covers the collected mappings before any file changes, and it
                    // is released in the inner finally before the upgradeable read lock is
                    // released in the outer one.
                    eventLock.EnterWriteLock(Guid.NewGuid(), fileMappings, false);
                    try
                    {
                        foreach (IHdFileMapping dataEntityFilesMapping in fileMappings)
                        {
                            // A mapping that fails is logged inside PurgeFileMapping and adds 0
                            // bytes, so the loop goes on with the next mapping.
                            PurgeInformation purgeInformation = PurgeFileMapping(dataEntityFilesMapping, eventLock);
                            purgedSize += purgeInformation.PurgedSizeInBytes;
                            // Merging keeps the earliest first date and the latest last date:
                            // mappings yielding first dates 10:00, null and 09:30 end with 09:30.
                            UpdateFirstEntry(ref firstEntry, purgeInformation.FirstEntry);
                            UpdateLastEntry(ref lastEntry, purgeInformation.LastEntry);
                        }
                    }
                    finally
                    {
                        eventLock.ExitWriteLock();
                    }
                }
            }
            finally
            {
                eventLock.ExitUpgradeableReadLock();
            }

            // With nothing selected, both dates stay null and the size is 0.
            return new PurgeInformation(firstEntry, lastEntry, purgedSize);
        }

        private IEnumerable<IHdFileMapping> GetFileMappingsToPurge(IHdEventsFileDefinition hdEventsFileDefinition, TimeRange timeRange)
        {
            IEnumerable<IHdFileMapping> eventEntityFileMappings;
            if (_filesMapping.TryGetFilesMappings(hdEventsFileDefinition.FileContentIdentifier.Identifier, out eventEntityFileMappings))
            {
                // ToList evaluates the overlap filter now, fixing the set of candidates before any
                // mapping is removed during the purge.
                return eventEntityFileMappings.Where(f => timeRange.IsTimeRangeOverlaping(f.TimeRangeFrom, f.TimeRangeTo)).ToList();
            }
            // An identifier with no mappings contributes nothing.
            return Enumerable.Empty<IHdFileMapping>();
        }

        private static void UpdateFirstEntry(ref DateTime? firstEntry, DateTime? potentialFirstEntry)
        {
            // A null potentialFirstEntry still replaces an unset firstEntry, leaving it null; once
            // a value is set, only a strictly earlier one replaces it.
            if (!firstEntry.HasValue
                || (potentialFirstEntry.HasValue && potentialFirstEntry.Value < firstEntry.Value))
            {
                firstEntry = potentialFirstEntry;
            }
        }

        private static void UpdateLastEntry(ref DateTime? lastEntry, DateTime? potentialLastEntry)
        {
            // Mirror of UpdateFirstEntry: once a value is set, only a strictly later one replaces
            // it.
            if (!lastEntry.HasValue
                || (potentialLastEntry.HasValue && potentialLastEntry.Value > lastEntry.Value))
            {
                lastEntry = potentialLastEntry;
            }
        }

        /// <summary>
        /// Deletes a mapping that lies wholly inside the range, rewrites one that only overlaps it,
        /// and returns an empty result with 0 bytes for one that touches neither.
        /// </summary>
        private PurgeInformation PurgeFileMapping(IHdFileMapping fileMapping, IFilesLock eventLock)
        {
            DateTime? firstDate = null;
            DateTime? lastDate = null;
            long purgedSize = 0;

            // The inside test has to come first, because a mapping wholly inside the range also
            // overlaps it and would otherwise be rewritten event by event instead of deleted.
            if (_timeRange.IsTimeRangeInside(fileMapping.TimeRangeFrom, fileMapping.TimeRangeTo))
            {
                try
                {
                    long initialFileSizeInBytes = this.GetFileSizeInBytes(fileMapping);

                    PurgeMappingFullyInside(fileMapping, ref firstDate, ref lastDate);

                    long finalFileSizeInBytes = this.GetFileSizeInBytes(fileMapping);

                    // After a deletion the final size is 0. For example, a 4096-byte data file
                    // plus a 1024-byte variable file gives 5120 purged bytes.
                    purgedSize += (initialFileSizeInBytes - finalFileSizeInBytes);
                }
                catch (Exception ex)
                {
                    // The error is logged with the file path and not rethrown. Dates already
                    // recorded through the ref arguments are still returned, while purgedSize
                    // keeps its earlier value.
                    _logger.Error(ex, StringTable.Get(24830), fileMapping.FilePath);
                }
            }
            else if (_timeRange.IsTimeRangeOverlaping(fileMapping.TimeRangeFrom, fileMapping.TimeRangeTo))
            {
                try
                {
                    long initialFileSizeInBytes = this.GetFileSizeInBytes(fileMapping);

                    PurgeMappingPartiallyInside(fileMapping, eventLock, ref firstDate, ref lastDate);

                    long finalFileSizeInBytes = this.GetFileSizeInBytes(fileMapping);

                    // For a rewrite this is the difference between the original files and the
                    // rewritten ones that replaced them.
                    purgedSize += (initialFileSizeInBytes - finalFileSizeInBytes);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, StringTable.Get(24830), fileMapping.FilePath);
                }
            }
            return new PurgeInformation(firstDate, lastDate, purgedSize);
        }

        /// <summary>
        /// Adds up the data file and, when the mapping has one, the variable-size data file, both
        /// resolved under the archive path. A missing file counts as 0, which is why the size
        /// measured after a deletion is 0.
        /// </summary>
        public long GetFileSizeInBytes(IHdFileMapping fileMapping)
        {
            long fileSizeInBytes;

            // Data file
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(System.IO.Path.Combine(_filesArchive.ArchivePath, fileMapping.FilePath));
            fileSizeInBytes = (fileInfo.Exists == true ? fileInfo.Length : 0);

            // Variable Data file
            if (fileMapping.HasVariableSizeData == true)
            {
                fileInfo = new System.IO.FileInfo(System.IO.Path.Combine(_filesArchive.ArchivePath, fileMapping.VariableSizeDataFilePath));
                fileSizeInBytes += (fileInfo.Exists == true ? fileInfo.Length : 0);
            }

            return fileSizeInBytes;
        }

        /// <summary>
        /// Every event of this mapping is inside the range, so the mapping's whole time span is
        /// recorded as removed before its files and then its mapping entry are deleted.
        /// </summary>
        private void PurgeMappingFullyInside(IHdFileMapping dataEntityFilesMapping, ref DateTime? firstDate, ref DateTime? lastDate)
        {
            UpdateFirstEntry(ref firstDate, dataEntityFilesMapping.TimeRangeFrom);
            UpdateLastEntry(ref lastDate, dataEntityFilesMapping.TimeRangeTo);

            _filesArchive.RemoveFile(dataEntityFilesMapping.FilePath);
            if (dataEntityFilesMapping.HasVariableSizeData)
            {
                _filesArchive.RemoveFile(dataEntityFilesMapping.VariableSizeDataFilePath);
            }
            _filesMapping.RemoveFileMapping(dataEntityFilesMapping);
        }

        /// <summary>
        /// Each event is read from the original files. Events outside the range go through a new
        /// writer into temporary files, and events inside it are dropped while their dates are
        /// recorded. The temporary files then replace the originals.
        /// </summary>
        private void PurgeMappingPartiallyInside(IHdFileMapping fileMappingToPurge, 
                                                 IFilesLock filesLock, 
                                                 ref DateTime? firstDate,
                                                 ref DateTime? lastDate)
        {
            // Filled by the naming delegate below, so the temporary paths are still known after
            // the writer is disposed.
            string tempFileName = null;
            string tempVariableFileName = null;

            using (HdEventsFilesWriter eventsWriter = HdEventsProvider.CreateWriter(fileMappingToPurge.FileTypeIdentifier,
                                                                                    filesLock,
                                                                                    _filesArchive,
                                                                                    _eventsFileOptions,
                                                                                    _temporaryDataFilesMapping,
                                                                                    delegate (LantariaConfigurationIdentifier identifier, out string fileName, out string variableSizeFileName)
                                                                                    {
                                                                                        // A gateway configuration gets a subfolder named
                                                                                        // after its configuration identifier under the
                                                                                        // temporary folder from the string table; otherwise
                                                                                        // the file sits directly in that folder. Either way
                                                                                        // the original file name is kept.
                                                                                        if (identifier.IsGatewayConfiguration)
                                                                                        {
                                                                                            fileName = System.IO.Path.Combine(StringTable.Get(28092), identifier.ConfigurationIdentifier.ToString(), new System.IO.FileInfo(fileMappingToPurge.FilePath).Name) ?? "";
                                                                                            // Stays null when the mapping has no variable-size
                                                                                            // data file.
                                                                                            variableSizeFileName = (fileMappingToPurge.HasVariableSizeData ? System.IO.Path.Combine(StringTable.Get(28092), identifier.ConfigurationIdentifier.ToString(), new System.IO.FileInfo(fileMappingToPurge.VariableSizeDataFilePath).Name) ?? "" : null);
                                                                                            tempFileName = fileName;
                                                                                            tempVariableFileName = variableSizeFileName;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            fileName = System.IO.Path.Combine(StringTable.Get(28092), new System.IO.FileInfo(fileMappingToPurge.FilePath).Name) ?? "";
                                                                                            variableSizeFileName = (fileMappingToPurge.HasVariableSizeData ? System.IO.Path.Combine(StringTable.Get(28092), new System.IO.FileInfo(fileMappingToPurge.VariableSizeDataFilePath).Name) ?? "" : null);
                                                                                            tempFileName = fileName;
                                                                                            tempVariableFileName = variableSizeFileName;
                                                                                        }
                                                                                    },
                                                                                    _eventEntityCacheGroup))
            {
                eventsWriter.MaximumFileCheckEnabled = false;

                // Only the first dropped event is compared against firstDate; later dropped events
                // update lastDate alone.
                bool firstInfo = true;
                using (IEventsReader reader = _eventsAccess.GetReader(new IHdFileMapping[] { fileMappingToPurge }, true))
                {
                    // Clearing the mapping's timestamps before the loop lets the calls for kept
                    // events rebuild them from those events only.
                    _filesMapping.ClearMappingTimestamps(fileMappingToPurge);
                    ILantariaEventItem item;
                    while (reader.TryRead(out item) == true)
                    {
                        // Events outside the purge range are kept and written to the temporary
                        // files.
                        if (_timeRange.IsValueInRange(item.TimeStamp) == false)
                        {
                            _filesMapping.SetMappingInformation(fileMappingToPurge, item.TimeStamp);

                            eventsWriter.Write(item);
                        }
                        else
                        {
                            if (firstInfo == true)
                            {
                                if (!firstDate.HasValue || item.TimeStamp < firstDate.Value)
                                {
                                    firstDate = item.TimeStamp;
                                }
                                firstInfo = false;
                            }
                            if (!lastDate.HasValue || lastDate.Value < item.TimeStamp)
                            {
                                lastDate = item.TimeStamp;
                            }
                        }
                    }
                }
            }

            // tempFileName is null if the writer never called the naming delegate. In that case
            // the original files stay in place and the end-of-file positions are left untouched.
            if (tempFileName != null)
            {
                // The moves run only after both using blocks have closed the reader on the
                // originals and the writer on the temporary files.
                _filesArchive.MoveFile(tempFileName, fileMappingToPurge.FilePath);

                if (tempVariableFileName != null && fileMappingToPurge.HasVariableSizeData)
                {
                    _filesArchive.MoveFile(tempVariableFileName, fileMappingToPurge.VariableSizeDataFilePath);
                }
                // Force the mapping to update the end of file position
                fileMappingToPurge.InternalEndOfFilePosition = -1;
                fileMappingToPurge.InterndralaNixbleFileEndOfFilePosition = -1;
            }
        }
    }
}
