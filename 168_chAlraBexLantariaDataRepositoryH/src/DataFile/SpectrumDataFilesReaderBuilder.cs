/*
 * Gives the generic builder two factory delegates: one creates SpectrumDataFileReader for reading
 * items and one creates SpectrumDataFileCounter for counting rows. Each passes its arguments
 * straight through in the same order, so the delegate parameter order must keep matching the
 * constructors.
 */
using ch.AlraBex.Lantaria.Demodulation.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation.DataFile;

internal class SpectrumDataFilesReaderBuilder : HdDataFilesReaderBuilder<IDemodulationSpectrumDataEntity>
{
    protected override DataFileReaderConstructor ReaderConstructor { get; } = (
            fileMappings,
            filesArchive,
            filesLock,
            fileHeaderInformation,
            entity,
            entityCache,
            timeRanges,
            headerOnly,
            streamMode,
            filterConstraints) =>
        new SpectrumDataFileReader(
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

    /// <summary>
    /// The counter takes no entity, cache, header-only flag or stream mode, since it does not build
    /// items.
    /// </summary>
    protected override DataFileCounterConstructor CounterConstructor { get; } = (
            fileMappings,
            filesArchive,
            filesLock,
            fileHeaderInformation,
            timeRanges,
            filterConstraints) => new SpectrumDataFileCounter(
        fileMappings,
        filesArchive,
        filesLock,
        fileHeaderInformation,
        timeRanges,
        filterConstraints);
}
