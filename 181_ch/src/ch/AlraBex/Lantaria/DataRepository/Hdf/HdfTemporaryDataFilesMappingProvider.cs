/*
 * Builds a data files mapping over a freshly emptied temporary buffer folder, with no version
 * check. Each call deletes and recreates that folder, so earlier temporary content is lost, and
 * the callbacks bind folder creation and grouping to the temporary helpers of HdfBufferAccess.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using Aethon.IO;
    using ch.AlraBex.Lantaria.DataRepository.Hd;
    using ch.AlraBex.Lantaria.Persistance.Engine;

    internal static class HdfTemporaryDataFilesMappingProvider
    {
        #region Methods

        public static HdDataFilesMapping Create(IFilesArchive filesArchive, IEnumerable<IHdPackageAccess> packageAccesses)
        {
            if (filesArchive == null)
            {
                throw new ArgumentNullException(nameof(filesArchive));
            }

            if (packageAccesses == null)
            {
                throw new ArgumentNullException(nameof(packageAccesses));
            }

            // Removing then recreating the directory guarantees the new mapping starts from an
            // empty temporary folder.
            filesArchive.RemoveDirectory(Resources.Resources.TemporaryBufferFolder);
            filesArchive.CreateDirectory(Resources.Resources.TemporaryBufferFolder);
            return new HdDataFilesMapping(filesArchive, LantariaEnvironment.Instance.Now, packageAccesses, CreateFolderIfNeeded, GroupStandardAndVariableSizeFiles);
        }

        /// <summary>
        /// Callback that makes sure the temporary folder exists, delegated to HdfBufferAccess.
        /// </summary>
        private static void CreateFolderIfNeeded(IFilesArchive filesArchive)
        {
            HdfBufferAccess.CreateTemporaryFolderIfNeeded(filesArchive);
        }
        /// <summary>
        /// Groups files of the temporary folder, not the buffer folder, with the same result shape
        /// as the buffer variant.
        /// </summary>
        private static Dictionary<Guid, List<Tuple<string, string>>> GroupStandardAndVariableSizeFiles(IFilesArchive filesArchive)
        {
            return HdfBufferAccess.GroupTemporaryStandardAndVariableSizeFiles(filesArchive);
        }

        #endregion
    }
}
