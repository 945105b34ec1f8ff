/*
 * Supplies the generic reader builder with two factory delegates: one creates the stator-shape
 * waveform reader and one creates its row counter, each forwarding its arguments unchanged.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

using Lantaria.Configuration.Hydro;

internal class HydroStatorShapeWaveformDataFileReaderBuilder : HdDataFilesReaderBuilder<HydroWaveformDataEntity>
{
    /// <summary>
    /// Arguments are passed positionally, so the lambda's parameter order must match the reader's
    /// constructor.
    /// </summary>
    protected override DataFileReaderConstructor ReaderConstructor { get; } = ( fileMappings,
            filesArchive,
            filesLock,
            fileHeaderInformation,
            entity,
            entityCache,
            timeRanges,
            headerOnly,
            streamMode,
            filterConstraints ) =>
        new HydroStatorShapeWaveformDataFileReader( fileMappings,
            filesArchive,
            filesLock,
            fileHeaderInformation,
            entity,
            entityCache,
            timeRanges,
            headerOnly,
            streamMode,
            filterConstraints );

    /// <summary>
    /// Unlike the reader, the counter takes no entity, cache, header-only flag or stream mode.
    /// </summary>
    protected override DataFileCounterConstructor CounterConstructor { get; } = ( fileMappings,
            filesArchive,
            filesLock,
            fileHeaderInformation,
            timeRanges,
            filterConstraints ) =>
        new HydroStatorShapeWaveformDataFileCounter( fileMappings,
            filesArchive,
            filesLock,
            fileHeaderInformation,
            timeRanges,
            filterConstraints );
}
