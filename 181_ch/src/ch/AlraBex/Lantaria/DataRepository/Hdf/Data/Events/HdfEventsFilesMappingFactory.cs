/*
 * Builds the events files mapping for an HDF data repository, either by loading the persisted
 * mapping file from the archive or by rebuilding it from the data files found there. A loaded
 * mapping is kept only when its entries match, in count and paths, the standard and variable-size
 * files grouped from the archive. The persisted file is removed whenever it was opened, whatever
 * the outcome, and also when the major versions differ. Any returned mapping gets
 * PersistFilesMapping as its persister, which writes it back under the same file name.
 */
using Aethon.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hdf.Common;
using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf.Data.Events;

internal static class HdfEventsFilesMappingFactory
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdfEventsFilesMappingFactory));

    public static HdEventsFilesMapping Create(HdfDataRepository dataRepository)
    {
        if (dataRepository == null)
        {
            throw new ArgumentNullException(nameof(dataRepository));
        }

        var filesArchive = dataRepository.FilesArchive;

        // On a major version mismatch, the persisted mapping is deleted and null is returned
        // without a rebuild, so callers must handle a null mapping.
        if (dataRepository.CurrentHdVersion.Major != dataRepository.DataRepositoryVersion.Major)
        {
            filesArchive.RemoveFile(HdEventsProvider.EventsFilesMappingFileName);
            return null;
        }

        HdEventsFilesMapping result = null;

        // If the file cannot be opened, result stays null and only the version check further down
        // decides whether a rebuild happens.
        if (filesArchive.TryOpenFile(HdEventsProvider.EventsFilesMappingFileName, out var fileStream, out _, true, FileArchiveStreamMode.ReadOnly))
        {
            try
            {
                // Files mapping
                result = HdEventsProvider.EventsFilesMappingPersistanceManager.Load<HdEventsFilesMapping>(fileStream, out _);

                // Group all standard and variable size files found in archive
                var filesOnDiskGroups = from kvp in HdEventsProvider.Instance.GroupStandardAndVariableSizeFiles(filesArchive)
                                        from filesOnDisk in kvp.Value
                                        select filesOnDisk;

                var fileMappingsReadFromMainFile = result.FileMappings;

                // Check that every file mapping could be reallocated from available HD data files on disk
                var checkAreValid = fileMappingsReadFromMainFile.Count() == filesOnDiskGroups.Count();

                if (checkAreValid)
                {
                    foreach (var fileMapping in fileMappingsReadFromMainFile)
                    {
                        // A stored mapping matches a disk entry when the main paths are equal and
                        // either both lack variable-size data, or both have it and the
                        // variable-size paths are ordinally equal.
                        var anyMatch = filesOnDiskGroups.Any(
                            filesOnDisk => Equals(filesOnDisk.FilePath, fileMapping.FilePath) && (
                                            (filesOnDisk.VariableLengthDataFilePath == null && fileMapping.HasVariableSizeData == false)
                                            || (filesOnDisk.VariableLengthDataFilePath != null && fileMapping.HasVariableSizeData && filesOnDisk.VariableLengthDataFilePath.Equals(fileMapping.VariableSizeDataFilePath, StringComparison.Ordinal))

                                            ));

                        if (anyMatch == false)
                        {
                            _logger.Warning($"{nameof(HdEventsFilesMapping)} is no longer valid, each event files does not match an existing file on disk.");
                            result = null;
                            break;
                        }
                    }
                }
                else
                {
                    _logger.Warning($"{nameof(HdEventsFilesMapping)} is no longer valid, each event files does not match an existing file on disk.");
                    result = null;
                }
            }
            catch (Exception ex)
            {
                // A load or comparison failure is logged and handled like a mismatch, so control
                // falls through to the rebuild check.
                _logger.Error(ex, $"Error occurred while reading {nameof(HdEventsFilesMapping)}");
                result = null;
            }
            finally
            {
                fileStream.Dispose();
                // Runs after both success and failure, so after Create the mapping file exists in
                // the archive only once the persister writes it again.
                filesArchive.RemoveFile(HdEventsProvider.EventsFilesMappingFileName);
            }
        }

        // A rebuild needs the versions to be fully equal. If the majors match but the full
        // versions differ, a missing or rejected mapping leaves the result null.
        if (result == null && dataRepository.CurrentHdVersion == dataRepository.DataRepositoryVersion)
        {
            // No file found in archive or the one found doesn't fit, create a structure from the files on disk
            result = new HdEventsFilesMapping(filesArchive, HdEventsProvider.Instance);
        }

        if (result != null)
        {
            // Lets the mapping save itself later through PersistFilesMapping, using the archive
            // assigned on the next line.
            result.FilesMappingPersister = PersistFilesMapping;
            result.FilesArchive = filesArchive;
        }

        return result;
    }

    /// <summary>
    /// Serializes the mapping into an in-memory stream, then stores that stream in the archive
    /// under the file name Create reads and removes.
    /// </summary>
    private static void PersistFilesMapping(IFilesArchive filesArchive, HdEventsFilesMapping filesMapping)
    {
        if (filesArchive == null)
        {
            throw new ArgumentNullException(nameof(filesArchive));
        }

        if (filesMapping == null)
        {
            throw new ArgumentNullException(nameof(filesMapping));
        }

        using (var memoryStream = new SmallBlockMemoryStream())
        {
            // files mapping
            HdEventsProvider.EventsFilesMappingPersistanceManager.Save(memoryStream, filesMapping);
            filesArchive.SetFile(HdEventsProvider.EventsFilesMappingFileName, memoryStream, false);
        }
    }
}
