using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2 {

    internal class Mpc4g2VectorDataFilesReaderBuilder : HdDataFilesReaderBuilder<IMpc4g2VectorDataEntity> {

        #region Properties

        protected override DataFileReaderConstructor ReaderConstructor => delegate (IEnumerable<IHdFileMapping> fileMappings,
                                                                      IFilesArchive filesArchive,
                                                                      IFilesLock filesLock,
                                                                      IFileHeaderInformation fileHeaderInformation,
                                                                      IMpc4g2VectorDataEntity entity,
                                                                      DataEntityCacheGroup entityCache,
                                                                      IEnumerable<TimeRange> timeRanges,
                                                                      bool headerOnly,
                                                                      FileArchiveStreamMode streamMode,
                                                                      IDataFilterConstraint[] filterConstraints) {
            return new Mpc4g2VectorDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);
        };

        protected override DataFileCounterConstructor CounterConstructor => delegate (IEnumerable<IHdFileMapping> fileMappings,
                                                                           IFilesArchive filesArchive,
                                                                           IFilesLock filesLock,
                                                                           IFileHeaderInformation fileHeaderInformation,
                                                                           IEnumerable<TimeRange> timeRanges,
                                                                           IDataFilterConstraint[] filterConstraints) {
            return new Mpc4g2VectorDataFilesCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
        };

        #endregion Properties
    }
}
