/*
 * Sets up a fresh HdDataFilesMapping over the archive's temporary area. The temporary directory is
 * removed and recreated before the mapping is built. Both callbacks given to the mapping route to
 * the temporary variants of the archive's folder and grouping calls.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using static ch.AlraBex.Lantaria.Extensions;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    internal static class HdfTemporaryDataFilesMappingFactory
    {
        public static HdDataFilesMapping Create(IFilesArchive filesArchive, IEnumerable<IHdPackageAccess> packageAccesses)
        {
            if (filesArchive is null)
            {
                throw new ArgumentNullException(nameof(filesArchive));
            }
            if (packageAccesses == null)
            {
                throw new ArgumentNullException(nameof(packageAccesses));
            }

            filesArchive.RemoveTemporaryDirectory();
            filesArchive.CreateTemporaryDirectory();

            // Unlike HdfDataFilesMappingsForBuffersFactory, the grouping callback asks the archive
            // again on each call rather than using a grouping captured here.
            return new HdDataFilesMapping(filesArchive, LantariaEnvironment.Instance.Now, packageAccesses, f => CreateFolderIfNeeded(f), f => GroupStandardAndVariableSizeFiles(f));
        }

        private static void CreateFolderIfNeeded(IFilesArchive filesArchive)
        {
            filesArchive.CreateTemporaryFolderIfNeeded();
        }

        private static Dictionary<Guid, List<Tuple<string, string>>> GroupStandardAndVariableSizeFiles(IFilesArchive filesArchive)
        {
            return filesArchive.GroupTemporaryStandardAndVariableSizeFiles();
        }
    }
}
