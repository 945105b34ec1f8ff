/*
 * Gives the generic reader-builder base two factory delegates, one that creates spectrum readers
 * and one that creates spectrum counters. Each delegate passes its arguments straight to the
 * constructor. The counter gets no entity, cache, header-only flag or stream mode because it only
 * counts rows.
 */
using ch.AlraBex.Lantaria.Configuration.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
    internal sealed class HdGenericSpectrumDataFilesReaderBuilder : HdDataFilesReaderBuilder<GenericSpectrumDataEntity>
    {
        /// <summary>
        /// Set up once for each builder instance; the base class calls it to create a reader for
        /// each set of file mappings and time ranges.
        /// </summary>
        protected override DataFileReaderConstructor ReaderConstructor { get; } =
            (fileMappings,
            filesArchive,
            filesLock,
            fileHeaderInformation,
            entity,
            entityCache,
            timeRanges,
            headerOnly,
            streamMode,
            filterConstraints) =>
        {
            return new HdGenericSpectrumDataFilesReader(
                    fileMappings,
                    filesArchive,
                    filesLock,
                    fileHeaderInformation,
                    entity,
                    entityCache,
                    timeRanges,
                    headerOnly,
                    streamMode,
                    filterConstraints);
        };

        /// <summary>
        /// The counter factory takes the shorter argument list of the counting path.
        /// </summary>
        protected override DataFileCounterConstructor CounterConstructor { get; } =
            (fileMappings,
            filesArchive,
            filesLock,
            fileHeaderInformation,
            timeRanges,
            filterConstraints) =>
        {
            return new HdGenericSpectrumDataFilesCounter(
                    fileMappings,
                    filesArchive,
                    filesLock,
                    fileHeaderInformation,
                    timeRanges,
                    filterConstraints);
        };
    }
}
