/*
 * Builds the per-buffer mapping container at startup. The buffer folder is ensured first. Then,
 * only when the current HD version equals the repository version, the archive's files are grouped
 * by buffer id and one HdDataFilesMapping is made for each buffer found. Buffers with no files
 * yet, or every buffer on a version mismatch, get their mapping later through
 * HdfBufferDataFilesMapping.GetBufferDataFilesMapping.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using static ch.AlraBex.Lantaria.Extensions;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    /// <summary>
    /// Factory to create the HD data files mapping for each buffer id
    /// </summary>
    internal static class HdfDataFilesMappingsForBuffersFactory
    {
        /// <summary>
        /// Creates the data files mapping.
        /// </summary>
        /// <param name="dataRepository">The data repository.</param>
        /// <param name="packageAccesses">The package accesses.</param>
        /// <returns>
        /// The data files mapping container.
        /// </returns>
        public static HdfBufferDataFilesMapping CreateBufferDataFilesMapping(HdfDataRepository dataRepository, IEnumerable<IHdPackageAccess> packageAccesses)
        {
            if (dataRepository == null)
            {
                throw new ArgumentNullException(nameof(dataRepository));
            }
            if (packageAccesses == null)
            {
                throw new ArgumentNullException(nameof(packageAccesses));
            }

            var filesArchive = dataRepository.FilesArchive;

            // Runs even on a version mismatch, when no mapping is built.
            CreateFolderIfNeeded(filesArchive);

            Dictionary<int, HdDataFilesMapping> dataFilesMappingsByBufferId = new();
            // Any version difference leaves the dictionary empty, not only a major-version
            // difference as checked in HdfDataFilesMappingFactory.
            if (dataRepository.CurrentHdVersion == dataRepository.DataRepositoryVersion)
            {
                var groupedFilePerBufferId = filesArchive.GroupBufferStandardAndVariableSizeFiles();
                foreach (var groupBufferStandardAndVariableSizeFile in groupedFilePerBufferId)
                {
                    // The grouping lambda reads the dictionary captured once above instead of
                    // querying f, so this mapping sees the grouping made at startup; for key 3 it
                    // yields groupedFilePerBufferId[3].
                    HdDataFilesMapping dataFilesMapping = new (filesArchive, LantariaEnvironment.Instance.Now, packageAccesses, f => CreateFolderIfNeeded(f),
                        f => groupedFilePerBufferId.TryGetValue(groupBufferStandardAndVariableSizeFile.Key, out var m) ? m : new Dictionary<Guid, List<Tuple<string, string>>>());
                    dataFilesMappingsByBufferId.Add(groupBufferStandardAndVariableSizeFile.Key, dataFilesMapping);
                }
            }

            return new HdfBufferDataFilesMapping(dataRepository, packageAccesses, dataFilesMappingsByBufferId);
        }

        private static void CreateFolderIfNeeded(IFilesArchive filesArchive)
        {
            filesArchive.CreateBufferFolderIfNeeded();
        }
    }
}
