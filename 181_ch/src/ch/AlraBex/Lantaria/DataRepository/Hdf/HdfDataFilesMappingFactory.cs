using System;
using ch.AlraBex.Lantaria;
using System.Collections.Generic;
using System.Linq;
using Aethon.IO;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using static ch.AlraBex.Lantaria.Extensions;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    /// <summary>
    /// Factory to create the HD data files mapping
    /// </summary>
    internal static class HdfDataFilesMappingFactory
    {
        /// <summary>
        /// Creates the data files mapping, if the file exists and if it's compatible with the data repository version.
        /// </summary>
        /// <param name="dataRepository">The data repository.</param>
        /// <param name="packageAccesses">The package accesses.</param>
        /// <param name="lastKnownServerTime">The last known server time.</param>
        /// <returns>
        /// The data files mapping.
        /// </returns>
        public static HdDataFilesMapping Create(HdfDataRepository dataRepository, IEnumerable<IHdPackageAccess> packageAccesses, DateTime lastKnownServerTime)
        {
            if (dataRepository == null)
            {
                throw new ArgumentNullException(nameof(dataRepository));
            }
            if (packageAccesses == null)
            {
                throw new ArgumentNullException(nameof(packageAccesses));
            }

            var hdPackageArchive = dataRepository.FilesArchive;

            // Only the major versions are compared here; a minor difference still lets the saved
            // mapping be loaded, but a rebuild after a failed check requires full version
            // equality.
            if (dataRepository.CurrentHdVersion.Major != dataRepository.DataRepositoryVersion.Major)
            {
                // Mapping file not compatible, remove it
                hdPackageArchive.RemoveFile(HdfDataProvider.DataFilesMappingFileName);
                // Returning null with a major mismatch means no mapping is built at all, not even
                // a fresh one.
                return null;
            }

            HdDataFilesMapping dataFilesMapping = null;
            Stream stream;
            FileArchiveStreamMode streamMode;
            if (hdPackageArchive.TryOpenFile(HdfDataProvider.DataFilesMappingFileName, out stream, out streamMode))
            {
                try
                {
                    // Load the existing file
                    bool needVariableSizeDataFile;
                    // The out flag is never read afterward; the variable-size requirement is taken
                    // per file from the package definitions below.
                    dataFilesMapping = HdDataProvider.DataFilesMappingPersistanceManager.Load<HdDataFilesMapping>(stream, out needVariableSizeDataFile);

                    // The file mapping need to be associated with an archive at this point otherwise it cannot check for consistency.
                    // Besides, the current archive cannot be used, because at the beginning of the persistance, it is empty and will contain all persisted file mappings.
                    // Note that there is a circular dependency with this association (due to a unidirectional association). To limit the circular dependency
                    // the archive will be kept (associated with the mapping) only if the mapping is consistent.
                    var tempPackageAccess = hdPackageArchive;

                    // The files actually on disk are the reference; the loaded mapping is kept
                    // only if it matches them exactly.
                    var groupStandardAndVariableSizeFiles = tempPackageAccess.GroupStandardAndVariableSizeFiles();
                    var standardAndVariableSizeFilesOnDisk = groupStandardAndVariableSizeFiles.SelectMany(kvp => kvp.Value);

                    // Despite the name, this counts entries in the mapping, compared with the
                    // count of files found on disk.
                    int filesOnDiskCount = dataFilesMapping.FileMappings.Count();
                    if (filesOnDiskCount != standardAndVariableSizeFilesOnDisk.Count())
                    {
                        _logger.Warning("Some files are missing (or too many files) on disk. Recreate mapping from scratch.");
                        dataFilesMapping = null;
                    }
                    else
                    {
                        // Check that each file on disk is described in the mapping file, so it is inconsistent data, if the mapping file cannot be mapped to the files on disk.
                        foreach (var fileMapping in dataFilesMapping.FileMappings)
                        {
                            var fileTypeIdentifier = fileMapping.FileTypeIdentifier;
                            // Looks up the file definition by content identifier across all
                            // package accesses; no match counts as not needing variable-size data.
                            var fileDefinition = packageAccesses.SelectMany(p => p.AvailableDataFilesDefinitionByDataType.SelectMany(e => e.Value))
                                                                    .FirstOrDefault(fd => fd.FileContentIdentifier.Identifier.Equals(fileTypeIdentifier));
                            bool needVariableSizeData = fileDefinition is null ? false : fileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

                            // A file matches when paths agree and either both sides lack
                            // variable-size data, or both have it with the same variable-size
                            // path.
                            if (!standardAndVariableSizeFilesOnDisk.Any(filesOnDisk => object.Equals(filesOnDisk.Item1, fileMapping.FilePath)
                                && ((filesOnDisk.Item2 is null && !fileMapping.HasVariableSizeData && !needVariableSizeData) || (filesOnDisk.Item2 is not null && fileMapping.HasVariableSizeData && filesOnDisk.Item2.Equals(fileMapping.VariableSizeDataFilePath)))))
                            {
                                _logger.Warning("A file on disk is not described in the mapping file. Recreate mapping from scratch.");
                                dataFilesMapping = null;
                                break;
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, "Error while trying to load the file mapping file.");
                    dataFilesMapping = null;
                }
                finally
                {
                    stream.Dispose();
                    // Removed in every case, even when the mapping loaded fine, so it is rewritten
                    // later through the persister.
                    hdPackageArchive.RemoveFile(HdfDataProvider.DataFilesMappingFileName); // The file mapping file needs to be removed in order it is recreated with an update on the filesycollection
                }
            }
            else
            {
                _logger.Warning("No file mapping file found. It might be the first run of the HD data repository. Create it from scratch.");
            }

            // Rebuilding needs the exact version, so a matching major with a different minor
            // yields null instead of a new mapping.
            if (dataFilesMapping is null && dataRepository.CurrentHdVersion == dataRepository.DataRepositoryVersion)
            {
                // No file mapping found, might be the 1st time run, create a new one.
                dataFilesMapping = new HdDataFilesMapping(hdPackageArchive, lastKnownServerTime, packageAccesses, f => CreateFolderIfNeeded(f), f => GroupStandardAndVariableSizeFiles(f));
            }

            if (dataFilesMapping is not null)
            {
                // The persister and archive are attached only after the mapping is settled, so a
                // rejected mapping never holds the archive.
                dataFilesMapping.FilesMappingPersister = (f, m) => PersistFilesMapping(f, m);
                dataFilesMapping.FilesArchive = hdPackageArchive;
            }

            return dataFilesMapping;
        }

        private static void CreateFolderIfNeeded(IFilesArchive filesArchive)
        {
            filesArchive.CreateFolderIfNeeded();
        }

        private static Dictionary<Guid, List<Tuple<string, string>>> GroupStandardAndVariableSizeFiles(IFilesArchive filesArchive)
        {
            return filesArchive.GroupStandardAndVariableSizeFiles();
        }

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdfDataFilesMappingFactory));

        private static void PersistFilesMapping(IFilesArchive filesArchive, HdDataFilesMapping dataFilesMapping)
        {
            if (filesArchive is null)
            {
                throw new ArgumentNullException(nameof(filesArchive));
            }
            if (dataFilesMapping is null)
            {
                throw new ArgumentNullException(nameof(dataFilesMapping));
            }

            using SmallBlockMemoryStream destinationStream = new ();
            // Serialized fully into memory first so the archive entry is written in one call.
            HdDataProvider.DataFilesMappingPersistanceManager.Save(destinationStream, dataFilesMapping, true);
            filesArchive.SetFile(HdfDataProvider.DataFilesMappingFileName, destinationStream, false);
        }
    }
}
