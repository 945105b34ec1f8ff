/*
 * Supplies the base reader builder with two factory delegates for rotor data. One builds a
 * HydroRotorDataFileReader for a rotor entity, and the other builds a HydroRotorDataFileCounter
 * over the same files and time ranges.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    using ch.AlraBex.Lantaria.Configuration.Hydro;

    /// <summary>Hd Hydro Rotor data file reader builder</summary>
    internal class HydroRotorDataFileReaderBuilder : HdDataFilesReaderBuilder<HydroRotorDataEntity>
    {
        /// <inheritdoc />
        protected override DataFileReaderConstructor ReaderConstructor { get; } =
            (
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
                    // Unlike the pole builder, headerOnly is forwarded. When it is true, the
                    // reader skips the variable-size arrays and builds items carrying only
                    // timestamp and rotation direction.
                    return new HydroRotorDataFileReader(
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

        /// <inheritdoc />
        protected override DataFileCounterConstructor CounterConstructor { get; } = (
            fileMappings,
            filesArchive,
            filesLock,
            fileHeaderInformation,
            timeRanges,
            filterConstraints) =>
            {
                // The arguments pass straight through, and the counter sizes rows with
                // HydroRotorDataFile.RowSize, which is 138 bytes.
                return new HydroRotorDataFileCounter(
                    fileMappings,
                    filesArchive,
                    filesLock,
                    fileHeaderInformation,
                    timeRanges,
                    filterConstraints);
            };
    }
}
