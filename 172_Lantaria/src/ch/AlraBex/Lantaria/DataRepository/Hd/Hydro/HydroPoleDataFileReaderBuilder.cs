/*
 * Supplies the base reader builder with two factory delegates for pole data. One builds a
 * HydroPoleDataFileReader over the given file mappings, entity and time ranges. The other builds a
 * HydroPoleDataFileCounter that counts rows without a data entity.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    using ch.AlraBex.Lantaria.Configuration.Hydro;

    /// <summary>Hd Hydro Pole data file reader builder</summary>
    internal class HydroPoleDataFileReaderBuilder : HdDataFilesReaderBuilder<IHydroPoleDataEntity>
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
                    // The headerOnly argument is dropped here because the pole reader's
                    // constructor has no such parameter. Every other argument is passed through in
                    // the same order.
                    return new HydroPoleDataFileReader(
                        fileMappings,
                        filesArchive,
                        filesLock,
                        fileHeaderInformation,
                        entity,
                        entityCache,
                        timeRanges,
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
                // The arguments pass straight through, and the counter adds nothing beyond its
                // RowSize override taken from HydroPoleDataFile.
                return new HydroPoleDataFileCounter(
                    fileMappings,
                    filesArchive,
                    filesLock,
                    fileHeaderInformation,
                    timeRanges,
                    filterConstraints);
            };
    }
}
