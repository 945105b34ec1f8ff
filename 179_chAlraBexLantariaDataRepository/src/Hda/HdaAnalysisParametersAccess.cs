/*
 * Gives access to analysis parameters kept in the files archive of an HdaDataRepository, through a
 * reader and a writer that are built on demand and share one files mapping. The mapping is loaded
 * from the archive, or created there, during construction. It is then given the archive and a
 * persister callback so it can write itself back. Both reader and writer use the no-op locker, so
 * no file locks are taken. On disposal the writer is disposed and, if the archive is writable,
 * pending mapping changes are saved.
 */
using Aethon.IO;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using ch.AlraBex.Lantaria.Persistance.Engine;
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
    internal sealed class HdaAnalysisParametersAccess : HdAnalysisParametersAccess<IHdaAnalysisParametersReader, IHdaAnalysisParametersWriter>,
        IHdaAnalysisParametersAccess
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdaAnalysisParametersAccess));

        private readonly HdaDataRepository _dataRepository;
        /// <summary>
        /// Created on the first call to GetReader or GetWriter and reused after that.
        /// </summary>
        private HdaAnalysisParametersReader _analysisParametersReader;
        private HdaAnalysisParametersWriter _analysisParametersWriter;
        private HdAnalysisParametersFilesMapping _filesMapping;

        public override IHdAnalysisParametersFilesMapping FilesMapping => _filesMapping;

        /// <summary>
        /// With enforceFilesMappingReset set, the stored mapping file is deleted first, so a new
        /// mapping is built instead of the old one being loaded.
        /// </summary>
        public HdaAnalysisParametersAccess(HdaDataRepository dataRepository, bool enforceFilesMappingReset = false)
            : base(dataRepository)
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

        public override IHdaAnalysisParametersReader GetReader()
        {
            if (_analysisParametersReader == null)
            {
                _analysisParametersReader = new HdaAnalysisParametersReader(_dataRepository.FilesArchive, FilesMapping);
            }
            return _analysisParametersReader;
        }

        public override IHdaAnalysisParametersWriter GetWriter()
        {
            if (_analysisParametersWriter == null)
            {
                // GetReader is called so the writer shares the cached reader, creating it first if
                // needed.
                _analysisParametersWriter = new HdaAnalysisParametersWriter(_dataRepository.FilesArchive, FilesMapping, GetReader());
            }
            return _analysisParametersWriter;
        }

        public override void ResetAndInitializeFileMappings()
        {
            // Removing the mapping file makes TryOpenFile fail in the next step, so the mapping is
            // rebuilt rather than reloaded. This happens only when current and repository versions
            // are equal; otherwise FilesMapping ends up null.
            _dataRepository.FilesArchive.RemoveFile(HdAnalysisParametersProvider.AnalysisParametersMappingFileName);

            InitializeFileMappingsIfNeeded();
        }

        protected override void InitializeFileMappingsIfNeeded()
        {
            // A major version mismatch, for example current 3.0 against repository 2.4, leaves
            // FilesMapping null without reading or writing the archive.
            if (_dataRepository.CurrentHdVersion.Major != _dataRepository.DataRepositoryVersion.Major)
            {
                _filesMapping = null;
                return;
            }

            if (_dataRepository.FilesArchive.TryOpenFile(HdAnalysisParametersProvider.AnalysisParametersMappingFileName, out Stream stream, out FileArchiveStreamMode _, true))
            {
                try
                {
                    _filesMapping = HdAnalysisParametersProvider.AnalysisParametersMappingPersistanceManager.Load<HdAnalysisParametersFilesMapping>(stream, out _, true, true);
                }
                catch (Exception e)
                {
                    // An unreadable mapping is logged and treated like a missing one, so the check
                    // below may recreate it.
                    _logger.Error(e, "Cannot load file mapping. Will recreate it");
                    _filesMapping = null;
                }
                finally
                {
                    // The stream is disposed whether loading succeeded or threw.
                    stream.Dispose();
                }
            }
            else
            {
                _filesMapping = null;
            }

            // A new mapping is created and written only when the two versions compare equal. With
            // equal majors but different versions, for example 2.3 against 2.1, a missing mapping
            // stays null.
            if (_filesMapping == null && _dataRepository.CurrentHdVersion == _dataRepository.DataRepositoryVersion)
            {
                //The case were the format has already changed but we cannot read it means we need to recreate the file
                _filesMapping = new HdAnalysisParametersFilesMapping(_dataRepository.FilesArchive, HdAnalysisParametersProvider.CreateFolderIfNeeded, HdAnalysisParametersProvider.GroupStandardAndVariableSizeFiles);

                PersistFilesMapping(_dataRepository.FilesArchive, _filesMapping);
            }

            if (_filesMapping != null)
            {
                // Set on both loaded and newly created mappings, so the mapping can reach the
                // archive and save itself through PersistFilesMapping.
                _filesMapping.FilesArchive = _dataRepository.FilesArchive;
                _filesMapping.FilesMappingPersister = PersistFilesMapping;
            }
        }

        public override void Dispose()
        {
            _analysisParametersWriter?.Dispose();
            if (_dataRepository.FilesArchive is { } filesArchive)
            {
                // Mapping changes are saved only when the archive allows writing; with a read-only
                // archive they are not saved.
                if (filesArchive.FileAccess == FileAccess.Write || filesArchive.FileAccess == FileAccess.ReadWrite)
                {
                    HdAnalysisParametersFilesMapping filesMapping = _filesMapping;
                    // The field is cleared before saving, so a second Dispose finds null and does
                    // not save again.
                    _filesMapping = null;
                    filesMapping?.SaveModifications();
                }
            }
        }

        private void PersistFilesMapping(IFilesArchive filesArchive, HdAnalysisParametersFilesMapping analysisParametersFilesMapping)
        {
            // The mapping is serialized into memory first, then stored as the mapping file in the
            // archive with one SetFile call.
            using (SmallBlockMemoryStream memoryStream = new SmallBlockMemoryStream())
            {
                HdAnalysisParametersProvider.AnalysisParametersMappingPersistanceManager.Save(memoryStream, analysisParametersFilesMapping);
                filesArchive.SetFile(HdAnalysisParametersProvider.AnalysisParametersMappingFileName, memoryStream, false);
            }
        }
    }

    /// <summary>
    /// Passes the shared no-op locker to the base reader, so reads take no file locks.
    /// </summary>
    internal class HdaAnalysisParametersReader : HdAnalysisParametersReader, IHdaAnalysisParametersReader
    {
        public HdaAnalysisParametersReader(IFilesArchive filesArchive, IHdAnalysisParametersFilesMapping filesMapping) : base(filesArchive, NoopFilesLocker<AnalysisParameterLockIdentifier>.Instance, filesMapping)
        {
            
        }
    }
}
