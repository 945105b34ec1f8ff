using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Persistance.Engine;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    /// <summary>
    /// Loads the persisted data files mapping, checks it against the archive, and supplies the save
    /// callback that rewrites it after changes.
    /// </summary>
    internal static class PersistanceHelper
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(
            nameof(PersistanceHelper));

        #region Public Methods

        /// <summary>
        /// Loads the <see cref="HdDataFilesMapping"/> from a <see cref="IFilesArchive"/>.
        /// </summary>
        /// <param name="dataRepository">
        /// The concerned data repository.
        /// </param>
        /// <param name="packageAccesses">
        /// The database stactic information
        /// </param>
        /// <param name="lastKnownServerTime">
        /// The last know server time.
        /// </param>
        /// <returns>Returns a <see cref="HdDataFilesMapping"/>.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// DataRepository is null.\nFilesArchive is null.
        /// </exception>
        public static HdDataFilesMapping Create(HdfDataRepository dataRepository, IEnumerable<IHdPackageAccess> packageAccesses, DateTime lastKnownServerTime)
        {
            if (dataRepository == null)
            {
                throw new ArgumentNullException("dataRepository");
            }

            if (packageAccesses == null)
            {
                throw new ArgumentNullException("filesArchive");
            }

            IFilesArchive filesArchive = dataRepository.FilesArchive;
            // A major version change makes the persisted mapping unusable, so its file is removed
            // and no mapping is returned at all, not even a rebuilt one.
            if (dataRepository.CurrentHdVersion.Major != dataRepository.DataRepositoryVersion.Major)
            {
                filesArchive.RemoveFile(PersistanceUtility.DataFilesMappingFileName);
                return null;
            }

            HdDataFilesMapping hdDataFilesMapping = null;
            Stream stream;
            // When the mapping file is absent, the code falls through to the rebuild below without
            // any stream to close.
            if (filesArchive.TryOpenFile(PersistanceUtility.DataFilesMappingFileName, out stream))
            {
                try
                {
                    bool dataRepositoryLoaded;
                    hdDataFilesMapping = HdDataProvider.DataFilesMappingPersistanceManager.Load<HdDataFilesMapping>(stream, out dataRepositoryLoaded);

                    var dataFilesOnDisk =
                        PersistanceUtility.GroupStandardAndVariableSizeFiles(filesArchive)
                            .SelectMany(kvp => kvp.Value);
                    var fileMappings = hdDataFilesMapping.FileMappings;

                    // Counts must match first, because the per-mapping search below only proves
                    // every mapped file exists on disk, not that every disk file is mapped.
                    if (fileMappings.Count() == dataFilesOnDisk.Count())
                    {
                        foreach (var fileMapping in fileMappings)
                        {
                            // Search if there is an existent file matching dataFileMapping
                            // Every archive file succeeding the contract for data archive
                            //      must be found 
                            //      within the HdfDataFilesMapping.
                            if (dataFilesOnDisk.All(filesOnDisk => !(
                                // The file stored in HdfDataFilesMapping
                                //      must exist in the archive.
                                Object.Equals(filesOnDisk.Item1, fileMapping.FilePath)

                                // the file definition must be the same in archive and
                                //      the HdfDataFilesMapping record.
                                &&
                                (
                                    filesOnDisk.Item2 == null
                                    &&
                                    !fileMapping.HasVariableSizeData
                                    ||
                                    filesOnDisk.Item2 != null && fileMapping.HasVariableSizeData
                                    && filesOnDisk.Item2.Equals(fileMapping.VariableSizeDataFilePath)
                                )
                                )
                                ))
                            {
                                // The format placeholders are not supplied with arguments here, so
                                // the message is logged with them unfilled.
                                _logger.Warning(
                                    "The file [{0}] mapped was not found within the archive. (sizeOnDisk:{1} - sizeMapped:{2} - variableSizeOnDisk:{3} - variableSizeMapped:{4})");

                                // The mapping failled. because of this, the Dfm must be recreated.
                                hdDataFilesMapping = null;
                                // One unmatched mapping is enough to discard the whole mapping, so
                                // the rest are not checked.
                                break;
                            }
                        }
                    }
                    else
                    {
                        _logger.Warning("The data files count on disk is not the same as the one mapped in the persisted DataFilesMapping.");

                        // The mapping failled. because of this, the Dfm must be recreated.
                        hdDataFilesMapping = null;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while loading or comparing, such as a corrupt stream, is treated
                    // like an inconsistent mapping and leads to a rebuild.
                    _logger.Error(ex, "Error when loading the datafiles mapping.");
                    hdDataFilesMapping = null;
                }
                finally
                {
                    stream.Dispose();

                    // The file is removed whether or not loading succeeded, so a stale or broken
                    // mapping never survives on disk; a valid one is written again through the
                    // persister.
                    filesArchive.RemoveFile(PersistanceUtility.DataFilesMappingFileName);
                }
            }
            else
            {
                _logger.Warning("No datafiles mapping file can be found from the archive.");
            }

            // A rebuild happens only when the versions match exactly; a minor-only difference with
            // an invalid mapping returns null.
            if (hdDataFilesMapping == null && dataRepository.CurrentHdVersion == dataRepository.DataRepositoryVersion)
            {
                hdDataFilesMapping = new HdDataFilesMapping(
                    filesArchive,
                    lastKnownServerTime,
                    packageAccesses,
                    CreateFolderIfNeeded,
                    GroupStandardAndVariableSizeFiles);
            }

            // Setting the persister after construction keeps the constructor from saving the
            // mapping straight away.
            if (hdDataFilesMapping != null)
            {
                // Add file persister AFTER calling the constructor.
                // This way, we avoid to systematicaly resave, at once, the DFM.
                hdDataFilesMapping.FilesMappingPersister =
                    PersistFilesMapping;
                hdDataFilesMapping.FilesArchive = filesArchive;
            }

            return hdDataFilesMapping;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Creates the archive folder if needed.
        /// </summary>
        /// <param name="filesArchive">
        /// The files archive.
        /// </param>
        private static void CreateFolderIfNeeded(IFilesArchive filesArchive)
        {
            PersistanceUtility.CreateFolderIfNeeded(filesArchive);
        }

        /// <summary>
        /// Groups the standard and variable size files of the archive.
        /// </summary>
        /// <param name="filesArchive">
        /// The files archive.
        /// </param>
        /// <returns>The grouped files.</returns>
        private static Dictionary<Guid, List<Tuple<string, string>>> GroupStandardAndVariableSizeFiles(IFilesArchive filesArchive)
        {
            return PersistanceUtility.GroupStandardAndVariableSizeFiles(filesArchive);
        }

        /// <summary>
        /// Persists the files mapping.
        /// </summary>
        /// <param name="filesArchive">
        /// The files archive.
        /// </param>
        /// <param name="dataFilesMapping">
        /// Files mapping to persist.
        /// </param>
        private static void PersistFilesMapping(IFilesArchive filesArchive, HdDataFilesMapping dataFilesMapping)
        {
            // Both arguments are checked up front because this runs as a callback from the
            // mapping, not from the code that created it.
            if (filesArchive == null)
            {
                throw new ArgumentNullException("filesArchive");
            }

            if (dataFilesMapping == null)
            {
                throw new ArgumentNullException("dataFilesMapping");
            }

            using (
                var memoryStream =
                    new SmallBlockMemoryStream())
            {
                HdDataProvider.DataFilesMappingPersistanceManager.Save(
                    memoryStream,
                    dataFilesMapping);

                filesArchive.SetFile(PersistanceUtility.DataFilesMappingFileName, memoryStream);
            }
        }

        #endregion
    }
}
