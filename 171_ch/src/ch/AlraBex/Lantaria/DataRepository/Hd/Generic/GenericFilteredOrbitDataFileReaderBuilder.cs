using ch.AlraBex.Lantaria.Configuration.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
    /// <summary>
    /// A builder of <see cref="GenericFilteredOrbitDataFileReader"/>.
    /// </summary>
    internal class GenericFilteredOrbitDataFileReaderBuilder : HdDataFilesReaderBuilder<GenericFilteredOrbitDataEntity>
    {
        /// <inheritdoc />
        protected override DataFileReaderConstructor ReaderConstructor { get; } =
            (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) =>
                new GenericFilteredOrbitDataFileReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges,
                    headerOnly, streamMode, filterConstraints);

        /// <inheritdoc />
        protected override DataFileCounterConstructor CounterConstructor { get; } =
            (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
                new GenericFilteredOrbitDataCounterFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
    }
}
