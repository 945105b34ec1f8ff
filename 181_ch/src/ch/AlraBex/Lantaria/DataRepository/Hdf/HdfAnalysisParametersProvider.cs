/*
 * Builds the analysis-parameters files mapping for a repository. It loads the persisted mapping
 * file when present, checks it against the data files grouped on disk, and always deletes that
 * file after reading it. When nothing valid was loaded, a fresh mapping is built only if the
 * repository version equals the current version exactly. Every returned mapping gets
 * PersistFilesMapping as its persister, which writes it back under the same file name.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ch.AlraBex.Lantaria.DataRepository.Hd;

    internal static class HdfAnalysisParametersProvider
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(Software.LantariaDataRepository);

        #region Methods

        public static HdAnalysisParametersFilesMapping Create(HdfDataRepository dataRepository)
        {
            if (dataRepository == null)
            {
                throw new ArgumentNullException(nameof(dataRepository));
            }

            var filesArchive = dataRepository.FilesArchive;

            // With different major versions the persisted mapping is deleted and no mapping is
            // returned at all, even if the file would have loaded.
            if (dataRepository.CurrentHdVersion.Major != dataRepository.DataRepositoryVersion.Major)
            {
                filesArchive.RemoveFile(HdAnalysisParametersProvider.AnalysisParametersMappingFileName);
                return null;
            }

            HdAnalysisParametersFilesMapping analysisParametersFilesMappings = null;

            if (filesArchive.TryOpenFile(HdAnalysisParametersProvider.AnalysisParametersMappingFileName, out var stream, out _))
            {
                try
                {
                    analysisParametersFilesMappings = HdAnalysisParametersProvider.AnalysisParametersMappingPersistanceManager.Load<HdAnalysisParametersFilesMapping>(stream, out _);
                    // Disk grouping comes from the shared provider via the same helper that is
                    // later passed to a fresh mapping.
                    var allDataFilesFromDisk = GroupStandardAndVariableSizeFiles(filesArchive);

                    var allFileMappingsInPersistanceObject = analysisParametersFilesMappings.FileMappings;

                    // A count mismatch, for example 3 persisted entries against 4 disk groups,
                    // rejects the loaded mapping without checking entries.
                    if (allFileMappingsInPersistanceObject.Count() != allDataFilesFromDisk.Count())
                    {
                        _logger.Warning(Properties.Resources.HdAnalysisParametersFilesMappingCannotBeLoadedFromDisk);
                        analysisParametersFilesMappings = null;
                    }
                    else
                    {
                        foreach (var fileMapping in allFileMappingsInPersistanceObject)
                        {
                            // Each persisted entry needs a disk group with the same standard file
                            // name whose variable-size part agrees: both absent, or both present
                            // with the same path. An entry with HasVariableSizeData true against a
                            // group whose VariableSizeFileName is null finds no match and discards
                            // the whole mapping.
                            if (!allDataFilesFromDisk.Any(filesOnDisk => Equals(filesOnDisk.StandardFileName, fileMapping.FilePath) && ((filesOnDisk.VariableSizeFileName == null && fileMapping.HasVariableSizeData == false) || (filesOnDisk.VariableSizeFileName != null && fileMapping.HasVariableSizeData && filesOnDisk.VariableSizeFileName.Equals(fileMapping.VariableSizeDataFilePath)))))
                            {
                                _logger.Warning(Properties.Resources.HdAnalysisParametersFilesMappingCannotBeLoadedFromDisk);
                                analysisParametersFilesMappings = null;
                                break;
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Any failure while loading or validating is logged and treated as having no
                    // usable mapping.
                    _logger.Error(exception, Properties.Resources.ErrorLoadingHdAnalysisParametersFilesMapping);
                    analysisParametersFilesMappings = null;
                }
                finally
                {
                    // The mapping file is removed whether loading succeeded or not; it exists
                    // again only after the persister saves the mapping.
                    stream.Dispose();
                    filesArchive.RemoveFile(HdAnalysisParametersProvider.AnalysisParametersMappingFileName);
                }
            }

            // Equal major but different minor versions with no valid loaded mapping leave the
            // result null.
            if (analysisParametersFilesMappings == null && dataRepository.CurrentHdVersion == dataRepository.DataRepositoryVersion)
            {
                analysisParametersFilesMappings = new HdAnalysisParametersFilesMapping(filesArchive, CreateFolderIfNeeded, GroupStandardAndVariableSizeFiles);
            }

            // Finally configure the files mapping object
            if (analysisParametersFilesMappings != null)
            {
                // Both loaded and newly built mappings get the persister and archive here.
                analysisParametersFilesMappings.FilesMappingPersister = PersistFilesMapping;
                analysisParametersFilesMappings.FilesArchive = filesArchive;
            }

            return analysisParametersFilesMappings;
        }

        #endregion

        #region

        /// <summary>
        /// Passed as a callback to the mapping constructor; delegates to the shared provider.
        /// </summary>
        private static void CreateFolderIfNeeded(IFilesArchive filesArchive)
        {
            HdAnalysisParametersProvider.CreateFolderIfNeeded(filesArchive);
        }

        private static IEnumerable<HdAnalysisParametersFileInfo> GroupStandardAndVariableSizeFiles(IFilesArchive filesArchive)
        {
            return HdAnalysisParametersProvider.GroupStandardAndVariableSizeFiles(filesArchive);
        }

        /// <summary>
        /// Serializes the mapping into an in-memory stream first, then stores that stream in the
        /// archive under the mapping file name.
        /// </summary>
        private static void PersistFilesMapping(IFilesArchive filesArchive, HdAnalysisParametersFilesMapping analysisParametersFilesMapping)
        {
            if (filesArchive == null)
            {
                throw new ArgumentNullException(nameof(filesArchive));
            }

            if (analysisParametersFilesMapping == null)
            {
                throw new ArgumentNullException(nameof(analysisParametersFilesMapping));
            }

            using (var memoryStream = new Aethon.IO.SmallBlockMemoryStream())
            {
                HdAnalysisParametersProvider.AnalysisParametersMappingPersistanceManager.Save(memoryStream, analysisParametersFilesMapping);
                filesArchive.SetFile(HdAnalysisParametersProvider.AnalysisParametersMappingFileName, memoryStream, false);
            }
        }

        #endregion
    }
}
