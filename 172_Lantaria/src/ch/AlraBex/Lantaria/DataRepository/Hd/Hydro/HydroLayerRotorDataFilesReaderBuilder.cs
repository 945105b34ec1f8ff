/*
 * Supplies the two factory delegates the shared HdDataFilesReaderBuilder needs for layer rotor
 * data. One creates a HydroLayerRotorDataFilesReader to read items, and the other a
 * HydroLayerRotorDataCounterFilesReader to count rows. Both lambdas pass their arguments through
 * unchanged and in the same order.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    internal class HydroLayerRotorDataFilesReaderBuilder : HdDataFilesReaderBuilder<HydroRotorDataEntity>
    {
        protected override DataFileReaderConstructor ReaderConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) => new HydroLayerRotorDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints);

        protected override DataFileCounterConstructor CounterConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) => new HydroLayerRotorDataCounterFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
    }
}
