using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
    /// <summary>
    /// Define a container to retrieve historical data
    /// </summary>
    internal sealed class HdaDataAccess : HdDataAccess<IHdaDataReader, IHdaDataWriter, HdDataFilesMapping>, IHdaDataAccess
    {
        #region Logging

        static readonly Logger _logger = LoggerProvider.GetLogger("HLGYKUIYgmZOFkzb9.C");

        #endregion

        #region IHistoricalDataAccess Members

        private readonly HdaDataRepository _dataRepository;
        private IHdDataFileOptions _hdDataFileOptions;

        private HdaDataWriter _dataWriter;
        private HdDataFilesMapping _filesMapping;

        #region IHdDataAccess Members

        /// <summary>
        /// Property FilesMapping
        /// </summary>
        public override HdDataFilesMapping FilesMapping => _filesMapping;

        #endregion


        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance and loads or resets the files mapping.
        /// </summary>
        /// <param name="packageAccesses"></param>
        /// <param name="dataRepository"></param>
        /// <param name="dataEntityCacheGroup"></param>
        /// <param name="enforceFilesMappingReset"></param>
        public HdaDataAccess(HdaDataRepository dataRepository, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<IHdPackageAccess> packageAccesses, bool enforceFilesMappingReset = false)
            : base(dataRepository, dataEntityCacheGroup, packageAccesses)
        {
            _dataRepository = dataRepository;

            if (enforceFilesMappingReset)
            {
                ResetAndInitializeFileMappings();
            }
            else
            {
                InitializeFileMappingsIfNeeded();
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// GetReader
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="headerOnly"></param>
        /// <param name="callingThreadAlreadyHoldLock"></param>
        /// <returns></returns>
        public override IHdaDataReader GetReader(DataFilter filter, bool headerOnly, bool callingThreadAlreadyHoldLock = false)
        {
            return new HdaDataReader(PackageAccesses, DataEntityCacheGroup, filter, headerOnly, DataRepository.FilesArchive, FilesMapping, callingThreadAlreadyHoldLock);
        }

        /// <summary>
        /// GetDataCount
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="callingThreadAlreadyHoldLock"></param>
        /// <returns></returns>
        public override long GetDataCount(DataFilter filter, bool callingThreadAlreadyHoldLock = false)
        {
            using (var counter = new HdaDataCounter(PackageAccesses, filter, DataRepository.FilesArchive, FilesMapping, DataEntityCacheGroup, callingThreadAlreadyHoldLock))
            {
                return counter.Count();
            }
        }

        /// <summary>
        /// GetDataCount
        /// </summary>
        /// <param name="fileDefinition"></param>
        /// <param name="timeRange"></param>
        /// <param name="callingThreadAlreadyHoldLock"></param>
        /// <returns></returns>
        public override long GetDataCount(IHdDataFileDefinition fileDefinition, TimeRange timeRange, bool callingThreadAlreadyHoldLock = false)
        {
            using (var counter = new HdaDataCounter(PackageAccesses, fileDefinition, timeRange, DataRepository.FilesArchive, FilesMapping, DataEntityCacheGroup, callingThreadAlreadyHoldLock))
            {
                return counter.Count();
            }
        }

        /// <summary>
        /// Returns a writer for the given data file options. The underlying writer is cached and reused as long as the options
        /// do not change. If the cached writer has already been disposed, an <see cref="ObjectDisposedException"/> is thrown.
        /// </summary>
        /// <param name="hdDataFileOptions"></param>
        /// <param name="callingThreadAlreadyHoldLock"></param>
        public override IHdaDataWriter GetWriter(IHdDataFileOptions hdDataFileOptions, bool callingThreadAlreadyHoldLock = false)
        {
            // A disposed cached writer is never replaced here; once Dispose has run on this access
            // object, every later GetWriter call throws.
            if (_dataWriter != null && _dataWriter.IsDisposed)
            {
                throw new ObjectDisposedException(nameof(_dataWriter));
            }

            // The writer is rebuilt only when the options differ by Equals from those of the last
            // call, so passing equal options reuses the open writer and its open files.
            if (_dataWriter == null || !hdDataFileOptions.Equals(_hdDataFileOptions))
            {
                // The previous writer is disposed before the new one is created, which also saves
                // the mapping modifications it made.
                _dataWriter?.Dispose();
                // The writer gets a clone while the original instance is kept for the comparison,
                // so later changes to the caller's object do not alter the options the cached
                // writer runs with.
                _dataWriter = new HdaDataWriter(PackageAccesses, DataEntityCacheGroup, DataRepository.FilesArchive, FilesMapping, hdDataFileOptions.Clone(), callingThreadAlreadyHoldLock);
                _hdDataFileOptions = hdDataFileOptions;
            }

            // Each caller gets a fresh wrapper whose Dispose does nothing, so disposing the result
            // never closes the shared cached writer.
            return new HdaDataWriterWrapper(_dataWriter);
        }

        /// <summary>
        /// Returns a <see cref="HdDataStatisticsReader" />.
        /// </summary>
        /// <returns>Returns a <see cref="HdDataStatisticsReader" />.</returns>
        public override IHdDataStatisticsReader GetStatisticsReader()
        {
            return new HdaDataStatisticsReader(PackageAccesses, DataRepository.FilesArchive, FilesMapping, DataEntityCacheGroup);
        }

        #region Overrides

        /// <summary>
        /// ResetAndInitializeFileMappings is used to reset the file and folder mappings of the
        /// repository. This method is only used for conversion or repairing, therefore normal
        /// runtime behavior will not call this method. Calling the method will remove the previous
        /// repository mapping information and goes through all files of the repository to create
        /// a new folder and file mapping file.
        /// </summary>
        public override void ResetAndInitializeFileMappings()
        {
            // Removing the file first makes InitializeFileMappingsIfNeeded find no mapping and
            // rebuild it when the versions match.
            _dataRepository.FilesArchive.RemoveFile(HdaDataProvider.DataFilesMappingFileName);

            InitializeFileMappingsIfNeeded();
        }

        #endregion

        #endregion

        #region Protected methods

        /// <summary>
        /// This method does check version of current files mapping and the one saved in the repository. If mapping file in repository
        /// is outdated because of firmware update, we remove the file mappings and starts from scratch.
        /// </summary>
        protected override void InitializeFileMappingsIfNeeded()
        {
            // A major version mismatch between the running code and the stored repository leaves
            // the mapping null, and no mapping is loaded or rebuilt for that repository.
            if (_dataRepository.CurrentHdVersion.Major != _dataRepository.DataRepositoryVersion.Major)
            {
                _filesMapping = null;
                return;
            }

            // The mapping file is opened for reading only; when it is missing, the mapping stays
            // null and may be rebuilt below.
            if (_dataRepository.FilesArchive.TryOpenFile(HdaDataProvider.DataFilesMappingFileName, out var mappingFileStream, out var _, true, FileArchiveStreamMode.Read))
            {

                try
                {

                    bool loadSucceded;
                    _filesMapping = HdDataProvider.DataFilesMappingPersistanceManager.Load<HdDataFilesMapping>(mappingFileStream, out loadSucceded);
                }
                catch (Exception e)
                {
                    // A mapping file that cannot be read is logged and treated as absent, so a
                    // corrupt file leads to a rebuild instead of failing the constructor.
                    _logger.Error(e, "E004-brJqyZ");
                    _filesMapping = null;
                }
                finally
                {
                    // The stream is disposed in finally so the archive file is released on load
                    // failure too.
                    mappingFileStream.Dispose();
                }
            }
            else
            {
                _filesMapping = null;
            }

            // Mapping file is not correct need to create a entirely new one
            if (_filesMapping == null && _dataRepository.CurrentHdVersion == _dataRepository.DataRepositoryVersion)
            {
                // Rebuilding scans the archive files, grouping standard and variable size files by
                // the file name patterns of HdaDataProvider, and stamps the mapping with the
                // current UTC time.
                _filesMapping = new HdDataFilesMapping(_dataRepository.FilesArchive, DateTime.UtcNow, PackageAccesses, HdaDataProvider.CreateFolderIfNeeded, HdaDataProvider.GroupStandardAndVariableSizeFiles);
                // The rebuilt mapping is written at once so the next start can load it and skip
                // the scan.
                PersistFilesMapping(_dataRepository.FilesArchive, _filesMapping);
            }

            if (_filesMapping != null)
            {
                // The archive and persister are attached after either loading or rebuilding, so a
                // loaded mapping saves back through PersistFilesMapping as a rebuilt one does.
                _filesMapping.FilesArchive = _dataRepository.FilesArchive;
                _filesMapping.FilesMappingPersister = PersistFilesMapping;
            }
        }

        #endregion

        #region IDisposable Pattern

        /// <summary>
        /// Disposes the cached data writer.
        /// </summary>
        public override void Dispose()
        {
            // Only the cached writer is owned here; readers, counters and statistics readers are
            // disposed by their callers.
            _dataWriter?.Dispose();
        }

        #endregion

        #region Private methods

        private void PersistFilesMapping(IFilesArchive filesArchive, HdDataFilesMapping hdDataFilesMapping)
        {
            // The mapping is serialized fully into memory first and then handed to the archive in
            // one SetFile call.
            using (var memoryStream = new Aethon.IO.SmallBlockMemoryStream())
            {
                HdDataProvider.DataFilesMappingPersistanceManager.Save(memoryStream, hdDataFilesMapping, true);
                filesArchive.SetFile(HdaDataProvider.DataFilesMappingFileName, memoryStream, false);
            }
        }

        #endregion

        #region IHdaDataAccess Members

        IHdaDataReader IHdaDataAccess.GetReader(IEnumerable<ILantariaDataItemIdentifier> identifiers, bool callingThreadAlreadyHoldLock = false)
        {
            return base.GetReader(identifiers, callingThreadAlreadyHoldLock);
        }

        IHdaDataWriter IHdaDataAccess.GetWriter(bool callingThreadAlreadyHoldLock = false)
        {
            return base.GetWriter(callingThreadAlreadyHoldLock);
        }

        #endregion
    }
}
