/*
 * Builds the data files mapping for the buffer folder, only when the repository version equals the
 * current version exactly. Folder creation and file grouping are passed to the mapping as
 * callbacks bound to the buffer helpers of HdfBufferAccess.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Aethon.IO;
    using ch.AlraBex.Lantaria.DataRepository.Hd;
    using ch.AlraBex.Lantaria.Persistance.Engine;

    internal static class HdfDataFilesMappingProvider
    {
        #region Methods

        public static HdDataFilesMapping Create(HdfDataRepository dataRepository, IEnumerable<IHdPackageAccess> packageAccesses)
        {
            if (dataRepository == null)
            {
                throw new ArgumentNullException(nameof(dataRepository));
            }

            if (packageAccesses == null)
            {
                throw new ArgumentNullException(nameof(packageAccesses));
            }

            // Any difference, including minor version, yields no mapping instead of an exception.
            if (dataRepository.CurrentHdVersion != dataRepository.DataRepositoryVersion)
            {
                return null;
            }

            // The current time from LantariaEnvironment is passed to the mapping at creation.
            return new HdDataFilesMapping(dataRepository.FilesArchive, LantariaEnvironment.Instance.Now, packageAccesses, CreateFolderIfNeeded, GroupStandardAndVariableSizeFiles);
        }

        /// <summary>
        /// Callback that makes sure the buffer folder exists, delegated to HdfBufferAccess.
        /// </summary>
        private static void CreateFolderIfNeeded(IFilesArchive filesArchive)
        {
            HdfBufferAccess.CreateBufferFolderIfNeeded(filesArchive);
        }
        /// <summary>
        /// Returns the buffer files grouped by Guid into lists of string pairs, as built by
        /// HdfBufferAccess.
        /// </summary>
        private static Dictionary<Guid, List<Tuple<string, string>>> GroupStandardAndVariableSizeFiles(IFilesArchive filesArchive)
        {
            return HdfBufferAccess.GroupBufferStandardAndVariableSizeFiles(filesArchive);
        }

        #endregion
    }
}
