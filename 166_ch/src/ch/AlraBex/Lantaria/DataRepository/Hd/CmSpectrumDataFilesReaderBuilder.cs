/*
 * Gives the generic reader builder two factories for spectrum entities. One builds a
 * CmSpectrumDataFilesReader from the mappings, archive, lock, header information, entity, cache,
 * time ranges, header-only and stream-mode switches and filter constraints. The other builds a
 * CmSpectrumDataCounterFilesReader from the same inputs without the entity, cache and switches.
 * Both pass every argument through unchanged.
 */
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.DataRepository.Hd.Cm;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

internal class CmSpectrumDataFilesReaderBuilder : HdDataFilesReaderBuilder<CmSpectrumDataEntity>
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
    {
        return new CmSpectrumDataFilesReader(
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

    protected override DataFileCounterConstructor CounterConstructor { get; } = (
        fileMappings,
        filesArchive,
        filesLock,
        fileHeaderInformation,
        timeRanges,
        filterConstraints) =>
    {
        return new CmSpectrumDataCounterFilesReader(
            fileMappings,
            filesArchive,
            filesLock,
            fileHeaderInformation,
            timeRanges,
            filterConstraints);
    };
};
