/*
 * Plugs the phasor types into the generic reader builder through two factory delegates. One
 * creates a full phasor reader bound to an entity and its cache; the other creates a counter that
 * needs only file mappings, archive, lock, header information, time ranges and filters. The base
 * builder decides which one to call.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2 {

    /// <summary>
    /// Builder of readers and counters for MPC4 phasor data files.
    /// </summary>
    internal class Mpc4g2PhasorDataFilesReaderBuilder : HdDataFilesReaderBuilder<IMpc4g2PhasorDataEntity> {

        #region Properties

        /// <summary>
        /// Factory for full readers; it builds a new Mpc4g2PhasorDataFilesReader on each call,
        /// handing over the entity, its cache group and the stream mode.
        /// </summary>
        protected override DataFileReaderConstructor ReaderConstructor => delegate (IEnumerable<IHdFileMapping> fileMappings,
                                                                      IFilesArchive filesArchive,
                                                                      IFilesLock filesLock,
                                                                      IFileHeaderInformation fileHeaderInformation,
                                                                      IMpc4g2PhasorDataEntity entity,
                                                                      DataEntityCacheGroup entityCache,
                                                                      IEnumerable<TimeRange> timeRanges,
                                                                      bool headerOnly,
                                                                      FileArchiveStreamMode streamMode,
                                                                      IDataFilterConstraint[] filterConstraints) {
            return new Mpc4g2PhasorDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);
        };

        /// <summary>
        /// Factory for counters; no entity, cache or stream mode is involved, so counting works
        /// from the files alone.
        /// </summary>
        protected override DataFileCounterConstructor CounterConstructor => delegate (IEnumerable<IHdFileMapping> fileMappings,
                                                                           IFilesArchive filesArchive,
                                                                           IFilesLock filesLock,
                                                                           IFileHeaderInformation fileHeaderInformation,
                                                                           IEnumerable<TimeRange> timeRanges,
                                                                           IDataFilterConstraint[] filterConstraints) {
            return new Mpc4g2PhasorDataFilesCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
        };

        #endregion Properties
    }
}
