using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
    /// <summary>
    /// HdaDataCounter
    /// </summary>
    internal class HdaDataCounter : HdDataCounter, IHdaDataCounter
    {
        /// <summary>
        /// HdaDataCounter
        /// </summary>
        /// <param name="packageAccesses">The package accesses.</param>
        /// <param name="filter"></param>
        /// <param name="filesArchive"></param>
        /// <param name="dataFilesMapping"></param>
        /// <param name="dataEntityCacheGroup"></param>
        /// <param name="callingThreadAlreadyHoldLock"></param>
        public HdaDataCounter(IEnumerable<IHdPackageAccess> packageAccesses, DataFilter filter, IFilesArchive filesArchive, IHdDataFilesMapping dataFilesMapping, DataEntityCacheGroup dataEntityCacheGroup, bool callingThreadAlreadyHoldLock = false)
            : base(packageAccesses, (callingThreadAlreadyHoldLock ? null : NoopFilesLocker<DataLockIdentifier>.Instance), filter, filesArchive, dataFilesMapping, dataEntityCacheGroup)
        { }

        /// <summary>
        /// HdaDataCounter
        /// </summary>
        /// <param name="packageAccesses">The package accesses.</param>
        /// <param name="fileDefinition"></param>
        /// <param name="timeRange"></param>
        /// <param name="filesArchive"></param>
        /// <param name="dataFilesMapping"></param>
        /// <param name="dataEntityCacheGroup"></param>
        /// <param name="callingThreadAlreadyHoldLock"></param>
        public HdaDataCounter(IEnumerable<IHdPackageAccess> packageAccesses, IHdDataFileDefinition fileDefinition, TimeRange timeRange, IFilesArchive filesArchive, IHdDataFilesMapping dataFilesMapping, DataEntityCacheGroup dataEntityCacheGroup, bool callingThreadAlreadyHoldLock = false)
            : base(packageAccesses, (callingThreadAlreadyHoldLock ? null : NoopFilesLocker<DataLockIdentifier>.Instance), fileDefinition, timeRange, filesArchive, dataFilesMapping, dataEntityCacheGroup)
        { }
    }
}
