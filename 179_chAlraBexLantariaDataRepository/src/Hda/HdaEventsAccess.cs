/*
 * Gives access to archived event data: readers, counters and statistics readers are built on each
 * call around the repository's files archive, the event entity cache group and one shared events
 * files mapping. A single writer is created lazily and handed out behind a non-disposing wrapper.
 * The mapping is loaded from the archive at construction. It is rebuilt and saved when missing or
 * unreadable and the stored and current versions match exactly, while a major version mismatch
 * leaves it null. Dispose releases the cached writer and, for a writable archive, saves pending
 * mapping changes.
 */
using Aethon.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.GeneralInformation;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using ch.AlraBex.Lantaria.Persistance.Engine;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
    internal sealed class HdaEventsAccess : HdEventsAccess<IHdaEventsWriter>, IHdaEventsAccess
    {
        #region Fields
        private static readonly Logger _logger = LoggerProvider.GetLogger("HdaEventsAccess");
        private readonly HdaDataRepository _dataRepository;
        internal HdaDataRepository DataRepository
        {
            get;
            set;
        }
        private readonly EventEntityCacheGroup _eventEntityCacheGroup;
        /// <summary>
        /// Created on the first GetWriter call and reused for every later one. Callers only get
        /// non-disposing wrappers, so this instance is disposed in Dispose alone.
        /// </summary>
        private HdaEventsWriter _hdaEventsWriter;

        /// <summary>
        /// Null after a major version mismatch, or when nothing could be loaded and the versions
        /// are not identical. Readers, counters and writers receive whatever value it holds when
        /// they are built.
        /// </summary>
        private HdEventsFilesMapping _filesMapping;

        public override HdEventsFilesMapping FilesMapping
        {
            get { return _filesMapping; }
        }
        public override bool SupportsWrite
        {
            get { return false; }
        }
        #endregion Fields

        #region Constructors
        /// <summary>
        /// The null checks come first because both initialization paths read _dataRepository. With
        /// enforceFilesMappingReset the stored mapping file is deleted beforehand, so a
        /// matching-version repository starts from a freshly built mapping.
        /// </summary>
        public HdaEventsAccess(
            HdaDataRepository dataRepository,
            EventEntityCacheGroup eventEntityCacheGroup,
            bool enforceFilesMappingReset = false)
            : base(dataRepository)
        {
            this._dataRepository = dataRepository ??
                throw new ArgumentNullException(nameof(dataRepository));
            this._eventEntityCacheGroup = eventEntityCacheGroup ??
                throw new ArgumentNullException(nameof(eventEntityCacheGroup));

            if (enforceFilesMappingReset)
            {
                ResetAndInitializeFileMappings();
            }
            else
            {
                InitializeFileMappingsIfNeeded();
            }
        }
        #endregion Constructors

        #region Methods

        #region Public methods

        public override IEventsReader GetReader(EventFilter filter, bool callingThreadAlreadyHoldLock = false)
        {
            return new HdaEventsReader(this._eventEntityCacheGroup, filter, this._dataRepository.FilesArchive, this.FilesMapping,
                callingThreadAlreadyHoldLock);
        }

        /// <summary>
        /// The counter is disposed as soon as Count returns, so each call counts anew and keeps
        /// nothing open afterwards.
        /// </summary>
        public override long GetEventsCount(EventFilter filter, CancellationToken cancellationToken = default, bool callingThreadAlreadyHoldLock = false)
        {
            using (var hdaEventsCounter = new HdaEventsCounter(this._eventEntityCacheGroup, filter, this._dataRepository.FilesArchive, this.FilesMapping, callingThreadAlreadyHoldLock))
            {
                return hdaEventsCounter.Count(cancellationToken);
            }
        }

        /// <summary>
        /// Counts the events of one file definition within a time range instead of applying a
        /// filter; otherwise built and disposed like the filter overload.
        /// </summary>
        public override long GetEventsCount(IHdEventsFileDefinition fileDefinition, ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange timeRange, 
            CancellationToken cancellationToken = default, bool callingThreadAlreadyHoldLock = false)
        {
            using (var hdaEventsCounter = new HdaEventsCounter(fileDefinition, timeRange, this._dataRepository.FilesArchive, this.FilesMapping, callingThreadAlreadyHoldLock))
            {
                return hdaEventsCounter.Count(cancellationToken);
            }
        }

        /// <summary>
        /// Unlike readers and counters, it has no lock flag and always gets the no-op locker.
        /// </summary>
        public override IHdEventsStatisticsReader GetStatisticsReader()
        {
            return new HdaEventsStatisticsReader(this._dataRepository.FilesArchive, this.FilesMapping, this._eventEntityCacheGroup);
        }

        /// <summary>
        /// Only the first call's options and lock flag shape the cached writer; later calls reuse
        /// it whatever they pass. The wrapper lets callers dispose what they receive without
        /// disposing the shared writer.
        /// </summary>
        public override IHdaEventsWriter GetWriter(IHdEventsFileOptions eventsFileOptions, bool callingThreadAlreadyHoldLock = false)
        {
            if (this._hdaEventsWriter == null)
            {
                // A caller already holding the lock gets a null locker; any other caller gets the
                // shared no-op locker instance.
                this._hdaEventsWriter = new HdaEventsWriter(this._dataRepository.FilesArchive, callingThreadAlreadyHoldLock ? null : NoopFilesLocker<EventLockIdentifier>.Instance, 
                    this.FilesMapping, this._eventEntityCacheGroup, eventsFileOptions);
            }

            return new NonDisposingHdaEventsWriter(this._hdaEventsWriter);
        }

        /// <summary>
        /// Uses default file options, so when this is the first writer request, the cached writer
        /// keeps those defaults for good.
        /// </summary>
        public override IHdaEventsWriter GetWriter(bool callingThreadAlreadyHoldLock = false)
        {
            return GetWriter(new HdEventsFileOptions(), callingThreadAlreadyHoldLock: callingThreadAlreadyHoldLock);
        }

        /// <summary>
        /// Deleting the stored file means the next step finds nothing to load. It then builds and
        /// saves a new mapping when the versions are equal, or leaves it null otherwise.
        /// </summary>
        public override void ResetAndInitializeFileMappings()
        {
            this._dataRepository.FilesArchive.RemoveFile(HdEventsProvider.EventsFilesMappingFileName);
            this.InitializeFileMappingsIfNeeded();
        }

        protected override void InitializeFileMappingsIfNeeded()
        {
            if (this._dataRepository.CurrentHdVersion.Major != this._dataRepository.DataRepositoryVersion.Major)
            {
                this._filesMapping = null;
            }
            else
            {
                // A failed open, like a failed load, leaves the mapping null so the fallback below
                // can decide whether to rebuild it.
                if (this._dataRepository.FilesArchive.TryOpenFile(
                        HdEventsProvider.EventsFilesMappingFileName,
                        out Stream fileStream,
                        out FileArchiveStreamMode _,
                        true,
                        FileArchiveStreamMode.Write,
                        -1))
                {
                    using (fileStream)
                    {
                        try
                        {
                            this._filesMapping = HdEventsProvider.EventsFilesMappingPersistanceManager.Load<HdEventsFilesMapping>(fileStream, out bool _); 
                        }
                        catch (Exception exception)
                        {
                            // An unreadable mapping is logged rather than thrown, so construction
                            // still succeeds.
                            _logger.Error(exception, "Failed to load files mapping");
                            this._filesMapping = null;
                        }
                    }
                }
                else
                {
                    this._filesMapping = null;
                }

                // Rebuilding needs fully equal versions. Two versions that share a major number
                // but differ otherwise leave a missing mapping null.
                if (this._filesMapping == null && this._dataRepository.CurrentHdVersion == this._dataRepository.DataRepositoryVersion)
                {
                    this._filesMapping = new HdEventsFilesMapping(this._dataRepository.FilesArchive, HdEventsProvider.Instance);
                    PersistFilesMapping(this._dataRepository.FilesArchive, this._filesMapping);
                }

                // Applied to loaded and newly built mappings alike, so later changes in the
                // mapping can be written back to this repository's archive through
                // PersistFilesMapping.
                if (this._filesMapping != null)
                {
                    this._filesMapping.FilesArchive = this._dataRepository.FilesArchive;
                    this._filesMapping.FilesMappingPersister = PersistFilesMapping;
                }
            }
        }
        #endregion Public methods        

        #region Private methods

        /// <summary>
        /// Clearing the field before saving means a second Dispose finds nothing and does not save
        /// again. With a read-only or null archive the mapping is left in place and not saved.
        /// </summary>
        public void Dispose()
        {
            this._hdaEventsWriter?.Dispose();

            var filesArchive = this._dataRepository.FilesArchive;
            if (filesArchive != null &&
                (filesArchive.FileAccess == FileAccess.ReadWrite || filesArchive.FileAccess == FileAccess.Write))
            {
                var statesFilesMapping = this._filesMapping;
                this._filesMapping = null;
                statesFilesMapping?.SaveModifications();
            }
        }

        /// <summary>
        /// Serves both the first save of a new mapping and the mapping's own persister callback;
        /// each call stores the full serialized mapping under the mapping file name.
        /// </summary>
        private static void PersistFilesMapping(IFilesArchive filesArchive, HdEventsFilesMapping statesFilesMapping)
        {
            // via smallblockmemorystream in order to avoid stream dispose issue when archive stream is saved as same file again (temporary->final)
            using (var stream = new SmallBlockMemoryStream())
            {
                HdEventsProvider.EventsFilesMappingPersistanceManager.Save(stream, statesFilesMapping);
                filesArchive.SetFile(HdEventsProvider.EventsFilesMappingFileName, stream, false);
            }
        }
        #endregion Private methods
        #endregion Methods
    }

    /// <summary>
    /// Locker choice: null when the caller already holds the lock, otherwise the no-op locker. The
    /// second constructor counts by file definition and time range instead of by filter.
    /// </summary>
    internal class HdaEventsCounter : HdEventsCounter, IHdaEventsCounter
    {
        public HdaEventsCounter(
            EventEntityCacheGroup eventEntityCacheGroup,
            EventFilter filter,
            IFilesArchive filesArchive,
            IHdEventsFilesMapping eventsFilesMapping,
            bool callingThreadAlreadyHoldLock)
            : base(callingThreadAlreadyHoldLock ? null : NoopFilesLocker<EventLockIdentifier>.Instance, eventEntityCacheGroup, filter, filesArchive, eventsFilesMapping)
        {
        }

        public HdaEventsCounter(
            IHdEventsFileDefinition eventsFileDefinition, 
            ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange timeRange, 
            IFilesArchive filesArchive, 
            IHdEventsFilesMapping eventsFilesMapping, 
            bool callingThreadAlreadyHoldLock)
            : base(callingThreadAlreadyHoldLock ? null : NoopFilesLocker<EventLockIdentifier>.Instance, eventsFileDefinition, timeRange, filesArchive, eventsFilesMapping)
        {
        }
    }

    internal class HdaEventsReader : HdEventsReader, IHdaEventsReader
    {
        public HdaEventsReader(
            EventEntityCacheGroup eventEntityCacheGroup,
            EventFilter filter,
            IFilesArchive filesArchive,
            IHdEventsFilesMapping eventsFilesMapping,
            bool callingThreadAlreadyHoldLock = false)
            : base(callingThreadAlreadyHoldLock ? null : NoopFilesLocker<EventLockIdentifier>.Instance, eventEntityCacheGroup, filter, filesArchive, eventsFilesMapping)
        {
        }
    }

    internal class HdaEventsStatisticsReader : HdEventsStatisticsReader, IHdaEventsStatisticsReader
    {
        public HdaEventsStatisticsReader(IFilesArchive filesArchive, IHdEventsFilesMapping eventsFilesMapping, EventEntityCacheGroup eventEntityCacheGroup)
                    : base(NoopFilesLocker<EventLockIdentifier>.Instance, filesArchive, eventsFilesMapping, eventEntityCacheGroup)
        {
        }
    }

    internal class HdaEventsWriter : HdEventsWriter, IHdaEventsWriter
    {
        public HdaEventsWriter(
            IFilesArchive filesArchive,
            IFilesLocker<EventLockIdentifier> filesLocker,
            HdEventsFilesMapping eventsFilesMapping,
            EventEntityCacheGroup eventEntityCacheGroup,
            IHdEventsFileOptions eventsFileOptions)
            : base(filesArchive, filesLocker, eventsFilesMapping, eventEntityCacheGroup, eventsFileOptions)
        {
        }

        /// <summary>
        /// Hands the provider the distinct file paths already mapped for this revision, plus the
        /// identifier, event type and revision. It returns the events file path and, through the
        /// out parameter, the variable-size data file path.
        /// </summary>
        protected override string GetNewEventsFilePath(ch.AlraBex.Lantaria.Common.Configuration.LantariaConfigurationIdentifier configurationIdentifier, 
            ch.AlraBex.Lantaria.Common.Configuration.Items.Events.LantariaEventType eventType, int revision, out string variableSizeDataFilePath)
        {
            return HdEventsProvider.Instance.GetNewEventsFilesPath(configurationIdentifier, eventType, revision,
                this.EventsFilesMapping.GetFilesMapping(revision).Select(m => m.FilePath).Distinct(), out variableSizeDataFilePath);
        }
    }
}
