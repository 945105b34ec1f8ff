using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    /// <summary>
    /// Implementation of the <see cref="IHdfDataCounter"/> interface. 
    /// </summary>
	internal class HdfDataCounter : HdDataCounter, IHdfDataCounter
    {
        #region Public constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="HdfDataCounter"/> class.
        /// </summary>
        /// <param name="packageAccesses">
        /// The database dynamic information.
        /// </param>
        /// <param name="filter">
        /// The filter used to select data to process.
        /// </param>
        /// <param name="filesArchive">
        /// The file system folder where data is archived.
        /// </param>
        /// <param name="dataFilesMapping">
        /// Mapping collection.
        /// </param>
        /// <param name="dataEntityCacheGroup">
        /// The entire data repository cache container.
        /// </param>
        /// <param name="callingThreadAlreadyHoldLock">
        /// A value indicating whether the calling thread already holds a lock.
        /// </param>
        public HdfDataCounter(
            IEnumerable<IHdPackageAccess> packageAccesses,
            DataFilter filter,
            IFilesArchive filesArchive,
            IHdDataFilesMapping dataFilesMapping,
            DataEntityCacheGroup dataEntityCacheGroup,
            bool callingThreadAlreadyHoldLock) :
            base(
                packageAccesses,
                callingThreadAlreadyHoldLock ? null : HdfFilesLocker<DataLockIdentifier>.Instance,
                filter,
                filesArchive,
                dataFilesMapping,
                dataEntityCacheGroup)
        {
        }

        /// <summary>
        /// Counts data for one file definition over a time range instead of over a filter; the
        /// locking rule is the same as in the other constructors.
        /// </summary>
        public HdfDataCounter(
            IEnumerable<IHdPackageAccess> packageAccesses,

            IHdDataFileDefinition fileDefinition,

            TimeRange timeRange,
            IFilesArchive filesArchive,
            IHdDataFilesMapping dataFilesMapping,
            DataEntityCacheGroup dataEntityCacheGroup,
            bool callingThreadAlreadyHoldLock) :
            base(
                packageAccesses,
                callingThreadAlreadyHoldLock ? null : HdfFilesLocker<DataLockIdentifier>.Instance,
                fileDefinition,
                timeRange,
                filesArchive,
                dataFilesMapping,
                dataEntityCacheGroup)
        {
        }
        /// <summary>
        /// Counts data over explicitly given file mappings within a time range.
        /// </summary>
        public HdfDataCounter(
            IEnumerable<IHdPackageAccess> packageAccesses,

            IEnumerable<IHdFileMapping> dataEntityFilesMappings,

            TimeRange timeRange,

            IFilesArchive filesArchive,
            IHdDataFilesMapping dataFilesMapping,
            DataEntityCacheGroup dataEntityCacheGroup,
            bool callingThreadAlreadyHoldLock) :
            base(
                packageAccesses,
                callingThreadAlreadyHoldLock ? null : HdfFilesLocker<DataLockIdentifier>.Instance,
                dataEntityFilesMappings,
                timeRange,
                filesArchive,
                dataFilesMapping,
                dataEntityCacheGroup)
        {
        }
        #endregion
    }
}
