/*
 * Creates the HDF-format access objects for a data repository: readers, counters, statistics
 * readers, purgers and writers. All of them work over the repository's files archive and the
 * current files mapping. The constructor sets up the main files mapping and the buffer files
 * mapping, either keeping existing ones or rebuilding them. It also builds a separate temporary
 * mapping once. One HdfDataWriter is kept and reused across GetWriter calls while the requested
 * file options match the stored ones. Dispose releases that writer and then saves the main
 * mapping's modifications.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hdf.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    internal sealed class HdfDataAccess : HdDataAccess<IHdfDataReader, IHdfDataWriter, HdDataFilesMapping>, IHdfDataAccess
    {
        #region Members

        /// <summary>
        /// Kept as the concrete repository type because mapping initialization needs its
        /// GeneralInformationsAccess.
        /// </summary>
        private readonly HdfDataRepository           _dataRepository;
        /// <summary>
        /// Shared writer, null until the first GetWriter call and replaced whenever incompatible
        /// options are requested.
        /// </summary>
        private          HdfDataWriter               _dataWriter;
        /// <summary>
        /// Options the current writer was built with; null until a writer exists, in which case
        /// Purge falls back to Float-format options.
        /// </summary>
        private          IHdDataFileOptions          _hdDataFileOptions;
        private          HdDataFilesMapping          _filesMapping;
        #endregion Members

        #region Constructor

        public HdfDataAccess(HdfDataRepository dataRepository, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<IHdPackageAccess> packageAccesses, bool enforceFilesMappingReset = false)
            : base(dataRepository, dataEntityCacheGroup, packageAccesses)
        {
            this._dataRepository = dataRepository;

            // With a forced reset both mappings are discarded and rebuilt; otherwise only the
            // missing ones are created.
            if (enforceFilesMappingReset)
            {
                ResetAndInitializeFileMappings();
            }
            else
            {
                InitializeFileMappingsIfNeeded();
            }

            // The temporary mapping is built only here, and ResetAndInitializeFileMappings does
            // not touch it.
            this.TemporaryFilesMapping = HdfTemporaryDataFilesMappingFactory.Create(dataRepository.FilesArchive, packageAccesses);
        }

        #endregion Constructor
        
        #region Properties

        public override HdDataFilesMapping FilesMapping => this._filesMapping;

        public HdDataFilesMapping TemporaryFilesMapping { get; }

        public HdfBufferDataFilesMapping BufferDataFilesMapping { get; private set; }

        #endregion Properties
        #region Overrides of HdDataAccess<HdfDataReader,HdfDataWriter>

        public override IHdfDataReader GetReader(DataFilter filter, bool headerOnly, bool callingThreadAlreadyHoldLock = false)
            => new HdfDataReader(PackageAccesses, DataEntityCacheGroup, filter, headerOnly, this.DataRepository.FilesArchive, FilesMapping, callingThreadAlreadyHoldLock);

        /// <summary>
        /// Unlike the filter overload, this reader is limited to the given file mappings of one
        /// data entity and does not receive the repository-wide FilesMapping.
        /// </summary>
        public IHdfDataReader GetReader(IEnumerable<IHdFileMapping> fileMappings, IDataEntity dataEntity, bool headerOnly, bool callingThreadAlreadyHoldLock = false)
            => new HdfDataReader(PackageAccesses, dataEntity, DataEntityCacheGroup, fileMappings, headerOnly, this.DataRepository.FilesArchive, callingThreadAlreadyHoldLock);

        /// <summary>
        /// A counter is created per call and disposed as soon as Count returns; passing
        /// callingThreadAlreadyHoldLock makes the counter take no data lock.
        /// </summary>
        public override long GetDataCount(DataFilter filter, bool callingThreadAlreadyHoldLock = false)
        {
            using (HdfDataCounter dataCounter = new HdfDataCounter(this.PackageAccesses, filter, this.DataRepository.FilesArchive, FilesMapping, DataEntityCacheGroup, callingThreadAlreadyHoldLock))
            {
                return dataCounter.Count();
            }
        }

        public override long GetDataCount(IHdDataFileDefinition fileDefinition, TimeRange timeRange, bool callingThreadAlreadyHoldLock = false)
        {
            using (HdfDataCounter dataCounter = new HdfDataCounter(this.PackageAccesses, fileDefinition, timeRange, this.DataRepository.FilesArchive, FilesMapping, DataEntityCacheGroup, callingThreadAlreadyHoldLock))
            {
                return dataCounter.Count();
            }
        }

        public long GetDataCount(IEnumerable<IHdFileMapping> dataEntityFilesMappings, TimeRange timeRange, bool callingThreadAlreadyHoldLock = false)
        {
            using (HdfDataCounter dataCounter = new HdfDataCounter(this.PackageAccesses, dataEntityFilesMappings, timeRange, this.DataRepository.FilesArchive, FilesMapping, DataEntityCacheGroup, callingThreadAlreadyHoldLock))
            {
                return dataCounter.Count();
            }
        }

        public override IHdDataStatisticsReader GetStatisticsReader()
            => new HdfDataStatisticsReader(PackageAccesses, this.DataRepository.FilesArchive, FilesMapping, DataEntityCacheGroup);

        public PurgeInformation Purge(DataRepositoryContentIdentifier contentIdentifier, TimeRange rangeToPurge, bool purgeFilesPartially)
        {
            // Passes this access object on to the purger together with the current mapping, file
            // definitions and options.
            return new Purging.HdPurger(FilesMapping, contentIdentifier, rangeToPurge, DataFilesDefinitions, this.DataRepository.FilesArchive, PackageAccesses, DataEntityCacheGroup, this._hdDataFileOptions ?? new HdDataFileOptions(HdDataFormat.Float), this, purgeFilesPartially).Purge();
        }

        /// <summary>
        /// Does nothing when no writer has been created yet.
        /// </summary>
        public void FlushBufferizedData()
            => this._dataWriter?.FlushBufferizedData();

        public override IHdfDataWriter GetWriter(IHdDataFileOptions hdDataFileOptions, bool callingThreadAlreadyHoldLock = false)
        {
            if (hdDataFileOptions == null)
            {
                throw new ArgumentNullException(nameof(hdDataFileOptions));
            }            
            // The active configuration overrides the caller's DataFormat on the passed options
            // object itself: ScaledUInt16 when two-byte format is enabled for the server,
            // otherwise Float. Without an active configuration, the caller's format stays.
            LantariaConfiguration activeConfiguration = this.DataRepository.ConfigurationAccess.GetReader().GetActiveConfiguration();
            if(activeConfiguration != null)
            {
                hdDataFileOptions.DataFormat = activeConfiguration.IsTwoBytesFormatEnabledForServer ? HdDataFormat.ScaledUInt16 : HdDataFormat.Float;
            }

            // We always work with the same HdfDataWriter. Another one is only been instantiated when needed.
            if (this._dataWriter == null
                || !IsDataFileOptionsCompatibleWithCurrent(hdDataFileOptions))
            {
                // The previous writer is disposed before its replacement is built. For example, a
                // second call with the same format and size limits reuses the writer, while a call
                // with a different MaximumStandardFileSizeInBytes disposes and rebuilds it.
                this._dataWriter?.Dispose();

                this._hdDataFileOptions = hdDataFileOptions;

                this._dataWriter = new HdfDataWriter(this, PackageAccesses, DataEntityCacheGroup, this.DataRepository.FilesArchive, FilesMapping, this._hdDataFileOptions);
            }

            // Every call returns a new HdfDataWriterTemporary object built around the shared
            // writer.
            return new HdfDataWriterTemporary(this._dataWriter);
        }
        
        /// <summary>
        /// Clears the main and buffer mappings so that the following initialization rebuilds both
        /// from the repository.
        /// </summary>
        public override void ResetAndInitializeFileMappings()
        {
            this._filesMapping = null;

            this.BufferDataFilesMapping = null;

            InitializeFileMappingsIfNeeded();
        }
        protected override void InitializeFileMappingsIfNeeded()
        {
            if (this._filesMapping == null)
            {
                // The main mapping is created with the repository's last known server time.
                this._filesMapping = HdfDataFilesMappingFactory.Create(this._dataRepository, PackageAccesses, this._dataRepository.GeneralInformationsAccess.LastKnownServerTime);
            }

            if (this.BufferDataFilesMapping == null)
            {
                this.BufferDataFilesMapping = HdfDataFilesMappingsForBuffersFactory.CreateBufferDataFilesMapping(this._dataRepository, PackageAccesses);
            }
        }

        #endregion Overrides of HdDataAccess<HdfDataReader,HdfDataWriter>

        #region Implementation of IHdfDataAccess

        /// <summary>
        /// Explicit interface members forward to the base-class overloads.
        /// </summary>
        IHdfDataReader IHdfDataAccess.GetReader(IEnumerable<ILantariaDataItemIdentifier> identifiers, bool callingThreadAlreadyHoldLock)
            => base.GetReader(identifiers, callingThreadAlreadyHoldLock);

        IHdfDataWriter IHdfDataAccess.GetWriter(bool callingThreadAlreadyHoldLock)
            => base.GetWriter(callingThreadAlreadyHoldLock);

        #endregion Implementation of IHdfDataAccess

        #region Implementation of IDisposable

        /// <summary>
        /// The writer is disposed before the main mapping's modifications are saved; the buffer and
        /// temporary mappings are not saved here.
        /// </summary>
        public override void Dispose()
        {
            this._dataWriter?.Dispose();
            FilesMapping?.SaveModifications();
        }
        #endregion Implementation of  IDisposable

        #region Methods

        /// <summary>
        /// Returns false when either side is null, which forces a new writer. Only the data format
        /// and the two maximum file sizes are compared.
        /// </summary>
        private bool IsDataFileOptionsCompatibleWithCurrent(IHdDataFileOptions dataFileOptions)
        {
            if (this._hdDataFileOptions == null
                || dataFileOptions == null)
            {
                return false;
            }

            return this._hdDataFileOptions.DataFormat == dataFileOptions.DataFormat
                   && this._hdDataFileOptions.MaximumStandardFileSizeInBytes == dataFileOptions.MaximumStandardFileSizeInBytes
                   && this._hdDataFileOptions.MaximumVariableFileSizeInBytes == dataFileOptions.MaximumVariableFileSizeInBytes;
        }

        #endregion Methods
    }
}
