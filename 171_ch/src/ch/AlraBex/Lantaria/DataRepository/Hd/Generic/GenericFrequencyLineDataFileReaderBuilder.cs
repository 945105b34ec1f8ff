using ch.AlraBex.Lantaria.Configuration.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
    /// <summary>
    /// A builder of <see cref="GenericFrequencyLineDataFileReader"/>.
    /// </summary>
    internal class GenericFrequencyLineDataFileReaderBuilder : HdDataFilesReaderBuilder<GenericFrequencyLineDataEntity>
    {
        /// <inheritdoc />
        protected override DataFileReaderConstructor ReaderConstructor { get; } =
            (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) =>
                new GenericFrequencyLineDataFileReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);

        /// <inheritdoc />
        protected override DataFileCounterConstructor CounterConstructor { get; } =
            (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
                new GenericFrequencyLineDataCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
    }
}
