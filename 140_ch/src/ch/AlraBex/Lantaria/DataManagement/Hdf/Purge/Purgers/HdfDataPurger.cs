/*
 * Purges data files from an HDF repository, one content type per Purge call. The constructor takes
 * a snapshot of the repository's data file definitions, recording each one's content identifier
 * and data type. Each Purge takes the first remaining entry, removes it from the list and asks the
 * repository's data access to purge it within the requested UTC range. Files may be purged partly,
 * as the options allow. CanPurge turns false once the list is empty.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using ch.AlraBex.Lantaria.DataRepository.Hdf.Common;
using Lantaria.DataManagement.Hdf.Purge.Purgers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataManagement.Hdf.Purge.Purgers
{
    internal class HdfDataPurger : RepositoryPurgerBase
    {
        private readonly HdfDataRepository m_repository;
        private readonly List<Tuple<DataRepositoryContentIdentifier, DataType>> m_dataTypesToImport;

        public override int TypeCount { get; }

        public HdfDataPurger(PurgeDataManagementJobOptions purgeOptions, HdfDataRepository repository) : base(purgeOptions)
        {
            if (purgeOptions == null)
            {
                throw new ArgumentNullException("purgeOptions");
            }
            if (repository == null)
            {
                throw new ArgumentNullException("repository");
            }

            m_repository = repository;

            var definitions = repository.DataAccess.DataFilesDefinitions;
            // Not de-duplicated, so each definition becomes one entry. TypeCount keeps the
            // starting count even while the list shrinks.
            m_dataTypesToImport = definitions.Select(h => new Tuple<DataRepositoryContentIdentifier, DataType>(h.FileContentIdentifier, h.DataType)).ToList();
            TypeCount = m_dataTypesToImport.Count;
        }

        public override bool CanPurge()
        {
            return m_dataTypesToImport.Any();
        }

        public override PurgeStatistics Purge()
        {
            // Throws InvalidOperationException if the list is empty, so callers must check
            // CanPurge first.
            var dataTypeToPurge = m_dataTypesToImport.First();
            var purgeRange = GetRequestedTimeRange();

            // Removed before the repository call. If Purge throws, this type is still gone, so the
            // next call moves on to a new type.
            m_dataTypesToImport.Remove(dataTypeToPurge);
            var purgeInformation = m_repository.DataAccess.Purge(dataTypeToPurge.Item1, purgeRange, PurgeOptions.PurgeFilesPartially);

            return new PurgeStatistics(dataTypeToPurge.Item1, purgeInformation.FirstEntry, purgeInformation.LastEntry,
                purgeInformation.PurgedSizeInBytes, true, null);
        }

        /// <summary>
        /// Returns the live list, so callers see only the types not yet purged.
        /// </summary>
        public override IEnumerable<Tuple<DataRepositoryContentIdentifier, DataType>> GetTypesToPurge()
        {
            return m_dataTypesToImport;
        }
    }
}
