/*
 * Counts HDF data entries through the HdDataCounter base class. Each constructor selects what is
 * counted differently: a data filter, one file definition with a time range, or a set of file
 * mappings with a time range. Each constructor passes the shared DataLock instance, or null when
 * the caller states that it already holds the lock.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    internal class HdfDataCounter : HdDataCounter, IHdfDataCounter
    {
        public HdfDataCounter(IEnumerable<IHdPackageAccess> packageAccesses, DataFilter filter, IFilesArchive filesArchive, IHdDataFilesMapping dataFilesMapping, DataEntityCacheGroup dataEntityCacheGroup, bool callingThreadAlreadyHoldLock)
            : base(packageAccesses, callingThreadAlreadyHoldLock ? null : DataLock<DataLockIdentifier>.Instance, filter, filesArchive, dataFilesMapping, dataEntityCacheGroup)
        {
        }

        /// <summary>
        /// Counts within one file definition, limited to the given time range.
        /// </summary>
        public HdfDataCounter(IEnumerable<IHdPackageAccess> packageAccesses, IHdDataFileDefinition fileDefinition, TimeRange timeRange, IFilesArchive filesArchive, IHdDataFilesMapping dataFilesMapping, DataEntityCacheGroup dataEntityCacheGroup, bool callingThreadAlreadyHoldLock)
            : base(packageAccesses, callingThreadAlreadyHoldLock ? null : DataLock<DataLockIdentifier>.Instance, fileDefinition, timeRange, filesArchive, dataFilesMapping, dataEntityCacheGroup)
        {
        }

        /// <summary>
        /// Counts only within the supplied file mappings, limited to the time range, while still
        /// passing the repository-wide mapping.
        /// </summary>
        public HdfDataCounter(IEnumerable<IHdPackageAccess> packageAccesses, IEnumerable<IHdFileMapping> dataEntityFilesMappings, TimeRange timeRange, IFilesArchive filesArchive, IHdDataFilesMapping dataFilesMapping, DataEntityCacheGroup dataEntityCacheGroup, bool callingThreadAlreadyHoldLock)
            : base(packageAccesses, callingThreadAlreadyHoldLock ? null : DataLock<DataLockIdentifier>.Instance, dataEntityFilesMappings, timeRange, filesArchive, dataFilesMapping, dataEntityCacheGroup)
        {
        }
    }
}
