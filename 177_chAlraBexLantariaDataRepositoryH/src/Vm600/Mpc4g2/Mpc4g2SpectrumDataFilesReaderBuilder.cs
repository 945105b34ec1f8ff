using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2;

internal sealed class Mpc4g2SpectrumDataFilesReaderBuilder : HdDataFilesReaderBuilder<IMpc4g2SpectrumDataEntity>
{
    protected override DataFileReaderConstructor ReaderConstructor { get; } =
        (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) =>
            new Mpc4g2SpectrumDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints);

    protected override DataFileCounterConstructor CounterConstructor { get; } =
        (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
            new Mpc4g2SpectrumDataCounterFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
}
