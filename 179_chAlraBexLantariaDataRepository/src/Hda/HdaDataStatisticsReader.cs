using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
    /// <summary>
    /// HdaDataStatisticsReader
    /// </summary>
    internal class HdaDataStatisticsReader : HdDataStatisticsReader, IHdaDataStatisticsReader
    {
        /// <summary>
        /// HdaDataStatisticsReader
        /// </summary>
        /// <param name="packageAccesses"></param>
        /// <param name="filesArchive"></param>
        /// <param name="dataFilesMapping"></param>
        /// <param name="dataEntityCacheGroup"></param>
        public HdaDataStatisticsReader(IEnumerable<IHdPackageAccess> packageAccesses, IFilesArchive filesArchive, IHdDataFilesMapping dataFilesMapping, DataEntityCacheGroup dataEntityCacheGroup) 
            : base(packageAccesses, NoopFilesLocker<DataLockIdentifier>.Instance, filesArchive, dataFilesMapping, dataEntityCacheGroup)
        {
        }
    }
}
