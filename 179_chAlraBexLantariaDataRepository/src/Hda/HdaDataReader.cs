using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
    /// <summary>
    /// HdaDataReader
    /// </summary>
    internal class HdaDataReader : HdDataReader, IHdaDataReader
    {
        /// <summary>
        /// HdaDataReader
        /// </summary>
        /// <param name="packageAccesses">The package accesses.</param>
        /// <param name="dataEntityCacheGroup"></param>
        /// <param name="filter"></param>
        /// <param name="headerOnly"></param>
        /// <param name="filesArchive"></param>
        /// <param name="dataFilesMapping"></param>
        /// <param name="callingThreadAlreadyHoldLock"></param>
        public HdaDataReader(IEnumerable<IHdPackageAccess> packageAccesses, DataEntityCacheGroup dataEntityCacheGroup, DataFilter filter, bool headerOnly, IFilesArchive filesArchive, IHdDataFilesMapping dataFilesMapping, bool callingThreadAlreadyHoldLock = false)
            : base(packageAccesses, 
				(callingThreadAlreadyHoldLock ? null : NoopFilesLocker<DataLockIdentifier>.Instance), 
				dataEntityCacheGroup, 
				filter, 
				headerOnly, 
				filesArchive, 
				dataFilesMapping)
        {
        }
    }
}
