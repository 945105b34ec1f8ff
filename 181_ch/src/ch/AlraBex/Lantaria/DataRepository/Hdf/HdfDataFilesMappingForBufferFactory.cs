using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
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
    internal static class HdfDataFilesMappingForBufferFactory
    {
        /// <summary>
        /// Creates the data files mapping for the given buffer id.
        /// </summary>
        /// <param name="dataRepository">The data repository.</param>
        /// <param name="packageAccesses">The package accesses.</param>
        /// <param name="bufferId">The buffer identifier.</param>
        /// <returns>
        /// The data files mapping for the buffer.
        /// </returns>
        public static HdDataFilesMapping Create(HdfDataRepository dataRepository, IEnumerable<IHdPackageAccess> packageAccesses, int bufferId)
        {
            if (dataRepository == null)
            {
                throw new ArgumentNullException(nameof(dataRepository));
            }
            if (packageAccesses == null)
            {
                throw new ArgumentNullException(nameof(packageAccesses));
            }
            // Requires full version equality, unlike the main factory, which accepts a matching
            // major.
            if (dataRepository.CurrentHdVersion != dataRepository.DataRepositoryVersion)
            {
                // Not compatible - Upgrade not supported.
                return null;
            }

            var filesArchive = dataRepository.FilesArchive;

            HdDataFilesMapping dataFilesMapping = new (filesArchive, LantariaEnvironment.Instance.Now, packageAccesses, f => CreateFolderIfNeeded(f),
                f => f.GroupBufferStandardAndVariableSizeFiles().TryGetValue(bufferId, out var m) ? m : new Dictionary<Guid, List<Tuple<string, string>>>());
            return dataFilesMapping;
        }

        private static void CreateFolderIfNeeded(IFilesArchive filesArchive)
        {
            filesArchive.CreateBufferFolderIfNeeded();
        }
    }
}
