/*
 * Placeholder purger for the repository's general information content. It does no repository work:
 * the first Purge call reports empty statistics and sets a flag, and after that CanPurge returns
 * false. TypeCount stays at 1.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using Lantaria.DataManagement.Hdf.Purge.Purgers;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataManagement.Hdf.Purge.Purgers
{
    internal class HdfGeneralInformationsPurger : RepositoryPurgerBase
    {
        /// <summary>
        /// Set by the first Purge call. It is what limits the purger to a single step.
        /// </summary>
        private bool m_imported;

        public override int TypeCount { get; }

        public HdfGeneralInformationsPurger(PurgeDataManagementJobOptions purgeOptions) : base(purgeOptions)
        {
            TypeCount = 1;
        }

        public override bool CanPurge()
        {
            return (m_imported == false);
        }

        public override PurgeStatistics Purge()
        {
            m_imported = true;
            // The first and last entries are null and the purged size is 0, because nothing is
            // deleted.
            return new PurgeStatistics(StandardDataRepositoryContentIdentifierProvider.GeneralInformationDataRepositoryContentIdentifier, null, null,
                0, true, null);
        }

        public override IEnumerable<Tuple<DataRepositoryContentIdentifier, DataType>> GetTypesToPurge()
        {
            // A new one-element array on every call. Unlike the other purgers, this list does not
            // shrink after Purge.
            return new[]
            {
                new Tuple<DataRepositoryContentIdentifier, DataType>(StandardDataRepositoryContentIdentifierProvider.GeneralInformationDataRepositoryContentIdentifier, DataType.Undefined),
            };
        }
    }
}
