using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf;

/// <summary>
/// Package reader over the Hdf data files that takes the shared data lock unless the caller already
/// holds it.
/// </summary>
internal class HdfDataReader : HdDataReader, IHdfDataReader
{
    /// <summary>
    /// Used to create a data reader filtered by a data filter
    /// </summary>
    /// <param name="filter">If null, no filter is applied</param>
    /// <param name="callingThreadAlreadyHoldLock">The calling thread already has the lock on the data lock File, so HdfPackageReader won't set it.</param>
    public HdfDataReader(IEnumerable<IHdPackageAccess> packageAccesses,
                         DataEntityCacheGroup dataEntityCacheGroup,
                         DataFilter filter,
                         bool headerOnly,
                         IFilesArchive filesArchive,
                         IHdDataFilesMapping dataFilesMapping,
                         bool callingThreadAlreadyHoldLock)
        : base (packageAccesses,
                callingThreadAlreadyHoldLock ? null : HdfFilesLocker<DataLockIdentifier>.Instance,
                dataEntityCacheGroup,
                filter,
                headerOnly,
                filesArchive,
                dataFilesMapping)
    {
        // Nothing to do
    }

    /// <summary>
    /// Used to create a data reader for a specified list of file mappings
    /// </summary>
    /// <param name="callingThreadAlreadyHoldLock">The calling thread already has the lock on the data lock File, so HdfPackageReader won't set it.</param>
    public HdfDataReader(IEnumerable<IHdPackageAccess> packageAccesses,
                         IDataEntity dataEntity,
                         DataEntityCacheGroup dataEntityCacheGroup,
                         IEnumerable<IHdFileMapping> fileMappings,
                         bool headerOnly,
                         IFilesArchive filesArchive,
                         bool callingThreadAlreadyHoldLock)
        : base (packageAccesses,
                callingThreadAlreadyHoldLock ? null : HdfFilesLocker<DataLockIdentifier>.Instance,
                dataEntity,
                dataEntityCacheGroup,
                fileMappings,
                headerOnly,
                filesArchive)
    {
        // Nothing to do
    }
}
