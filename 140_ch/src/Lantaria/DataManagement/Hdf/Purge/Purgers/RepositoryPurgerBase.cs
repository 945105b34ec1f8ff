/*
 * Shared base for purgers that work on one repository. It holds the job's purge options and
 * declares the loop the callers drive: ask CanPurge, then call Purge for one content type at a
 * time. It also turns the options' relative time range into an absolute UTC range, anchored at the
 * job's execution time.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.DataRepository;
using System;
using System.Collections.Generic;

namespace Lantaria.DataManagement.Hdf.Purge.Purgers
{
    public abstract class RepositoryPurgerBase : IRepositoryPurger
    {
        protected PurgeDataManagementJobOptions PurgeOptions { get; set; }

        public abstract int TypeCount { get; }

        /// <summary>
        /// Rejects null options here, because GetRequestedTimeRange and the subclasses read
        /// PurgeOptions without checking it.
        /// </summary>
        protected RepositoryPurgerBase(PurgeDataManagementJobOptions purgeOptions)
        {
            if (purgeOptions == null)
            {
                throw new ArgumentNullException("purgeOptions");
            }
            PurgeOptions = purgeOptions;
        }

        public abstract bool CanPurge();

        public abstract PurgeStatistics Purge();

        public abstract IEnumerable<Tuple<DataRepositoryContentIdentifier, DataType>> GetTypesToPurge();

        /// <summary>
        /// Computed again on each call from TimeRangeOptions and ExecutionTime.
        /// </summary>
        protected TimeRange GetRequestedTimeRange()
        {
            return DataManagementHelper.CalculateAbsoluteUtcTimeRange(PurgeOptions.TimeRangeOptions, PurgeOptions.ExecutionTime);
        }
    }
}
