/*
 * Purges state files from an HDF repository, one content identifier per Purge call. The
 * constructor takes the distinct state file definitions from the repository's states access and
 * tags each entry as DataType.State. Each Purge takes the first remaining entry, removes it and
 * purges that content within the requested UTC range. It returns statistics built from the
 * repository's first entry, last entry and purged byte count. Callers repeat the cycle while
 * CanPurge is true, and TypeCount keeps the starting number.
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
    internal class HdfStatesPurger : RepositoryPurgerBase
    {
        private readonly HdfDataRepository m_repository;
        private readonly List<Tuple<DataRepositoryContentIdentifier, DataType>> m_statesTypesToImport;

        public override int TypeCount { get; }

        public HdfStatesPurger(PurgeDataManagementJobOptions purgeOptions, HdfDataRepository repository) : base(purgeOptions)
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

            // Distinct drops repeated definitions, so no state content is listed twice.
            var definitions = repository.StatesAccess.StatesFileDefinitions.Distinct();
            m_statesTypesToImport = definitions.Select(h => new Tuple<DataRepositoryContentIdentifier, DataType>(h.FileContentIdentifier, DataType.State)).ToList();
            TypeCount = m_statesTypesToImport.Count;
        }

        public override bool CanPurge()
        {
            return m_statesTypesToImport.Any();
        }

        public override PurgeStatistics Purge()
        {
            // Throws InvalidOperationException on an empty list, so callers must check CanPurge
            // before each call.
            var dataTypeToPurge = m_statesTypesToImport.First();
            var purgeRange = GetRequestedTimeRange();

            // Removed before calling StatesAccess.Purge. A failing purge still moves on to the
            // next type.
            m_statesTypesToImport.Remove(dataTypeToPurge);
            var purgeInformation = m_repository.StatesAccess.Purge(dataTypeToPurge.Item1, purgeRange);

            return new PurgeStatistics(dataTypeToPurge.Item1, purgeInformation.FirstEntry, purgeInformation.LastEntry,
                purgeInformation.PurgedSizeInBytes, true, null);
        }

        public override IEnumerable<Tuple<DataRepositoryContentIdentifier, DataType>> GetTypesToPurge()
        {
            // Returns the live list of types not yet purged.
            return m_statesTypesToImport;
        }
    }
}
