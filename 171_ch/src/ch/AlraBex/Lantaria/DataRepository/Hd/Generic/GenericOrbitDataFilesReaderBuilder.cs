/*
 * Hands the HdDataFilesReaderBuilder base two factory delegates, one creating a
 * GenericOrbitDataFilesCounter and one creating a GenericOrbitDataFilesReader. Each passes its
 * arguments through unchanged and in the same order.
 */
using ch.AlraBex.Lantaria.Configuration.Generic;


namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
    internal class GenericOrbitDataFilesReaderBuilder : HdDataFilesReaderBuilder<GenericOrbitDataEntity>
    {
        protected override DataFileCounterConstructor CounterConstructor { get; }
            = (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
        {
            return new GenericOrbitDataFilesCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
        };

        protected override DataFileReaderConstructor ReaderConstructor { get; } =
            (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) =>
            {
                return new GenericOrbitDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints);
            };
    }
}
