/*
 * Reader of HDF data statistics that passes its arguments on to HdDataStatisticsReader together
 * with the shared HdfFilesLocker instance for DataLockIdentifier, with no option to skip the lock.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using ch.AlraBex.Lantaria.DataRepository.Hdf.Common;

namespace ch.AlraBex.Lantaria.Hdf
{
	internal class HdfDataStatisticsReader : HdDataStatisticsReader, IHdfDataStatisticsReader
	{
		public HdfDataStatisticsReader(IEnumerable<IHdPackageAccess> packageAccesses, IFilesArchive filesArchive, IHdDataFilesMapping dataFilesMapping, DataEntityCacheGroup dataEntityCacheGroup) : base(packageAccesses, HdfFilesLocker<DataLockIdentifier>.Instance, filesArchive, dataFilesMapping, dataEntityCacheGroup)
		{
		}
	}
}
