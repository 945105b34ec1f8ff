/*
 * Reader for HDF data files that only chooses which lock the base HdDataReader uses. When the
 * caller says its thread already holds the lock, null is passed so no second lock is taken;
 * otherwise the shared HdfFilesLocker instance for DataLockIdentifier is used.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using ch.AlraBex.Lantaria.DataRepository.Hdf.Common;

namespace ch.AlraBex.Lantaria.Hdf
{
	internal class HdfDataReader : HdDataReader, IHdfDataReader
	{
		/// <summary>
		/// Reads the data selected by a filter, finding the files through the data files mapping.
		/// </summary>
		public HdfDataReader(IEnumerable<IHdPackageAccess> packageAccesses, DataEntityCacheGroup dataEntityCacheGroup, DataFilter filter, bool headerOnly, IFilesArchive filesArchive, IHdDataFilesMapping dataFilesMapping, bool callingThreadAlreadyHoldLock) : base(packageAccesses, callingThreadAlreadyHoldLock ? null : HdfFilesLocker<DataLockIdentifier>.Instance, dataEntityCacheGroup, filter, headerOnly, filesArchive, dataFilesMapping)
		{
		}

		/// <summary>
		/// Reads one given data entity from the file mappings supplied by the caller.
		/// </summary>
		public HdfDataReader(IEnumerable<IHdPackageAccess> packageAccesses, IDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<IHdFileMapping> fileMappings, bool headerOnly, IFilesArchive filesArchive, bool callingThreadAlreadyHoldLock) : base(packageAccesses, callingThreadAlreadyHoldLock ? null : HdfFilesLocker<DataLockIdentifier>.Instance, dataEntity, dataEntityCacheGroup, fileMappings, headerOnly, filesArchive)
		{
		}
	}
}
