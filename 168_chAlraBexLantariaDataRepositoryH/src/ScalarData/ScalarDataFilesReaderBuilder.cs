/*
 * Gives the generic builder two factories for scalar data: one creates a ScalarDataFilesReader and
 * the other a ScalarDataFilesCounter. Each is built from the mappings, archive, lock, header
 * information, time ranges and filter constraints that the builder passes in.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Demodulation.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation.ScalarData
{
    internal class ScalarDataFilesReaderBuilder : HdDataFilesReaderBuilder<IDemodulationScalarDataEntity>
    {
        /// <summary>
        /// Unlike the counter, the reader also takes the entity, its cache group and the stream
        /// mode.
        /// </summary>
        protected override DataFileReaderConstructor ReaderConstructor { get; } =
            (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints)
                => new ScalarDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);

        protected override DataFileCounterConstructor CounterConstructor { get; } =
            static (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
                => new ScalarDataFilesCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
    }
}
