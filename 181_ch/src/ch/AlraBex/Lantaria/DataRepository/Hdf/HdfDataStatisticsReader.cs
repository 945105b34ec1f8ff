using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    /// <summary>
    /// Implementation of the <see cref="IHdfDataStatisticsReader"/> interface.
    /// </summary>
    internal class HdfDataStatisticsReader : HdDataStatisticsReader,
        IHdfDataStatisticsReader
    {
        #region Public constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="HdfDataStatisticsReader"/> class.
        /// </summary>
        /// <param name="packageAccesses">
        /// The database dynamic information.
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
        public HdfDataStatisticsReader(
            IEnumerable<IHdPackageAccess> packageAccesses,
            IFilesArchive filesArchive,
            IHdDataFilesMapping dataFilesMapping,
            DataEntityCacheGroup dataEntityCacheGroup) :
            base(
                packageAccesses,
                HdfFilesLocker<DataLockIdentifier>.Instance,
                filesArchive,
                dataFilesMapping,
                dataEntityCacheGroup)
        {
        }
        #endregion
    }
}
