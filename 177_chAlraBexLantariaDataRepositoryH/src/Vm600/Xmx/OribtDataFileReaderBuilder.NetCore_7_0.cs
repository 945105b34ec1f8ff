/*
 * Tells the shared HD reader builder how to create readers for orbit data: a full
 * OrbitDataFileReader for data reads, and an XmxOrbitDataCounterFilesReader for counting.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    internal class OrbitDataFileReaderBuilder : HdDataFilesReaderBuilder<XmxOrbitDataEntity>
    {
        /// <summary>
        /// Forwards every argument unchanged, including the header-only flag and stream mode.
        /// </summary>
        protected override DataFileReaderConstructor ReaderConstructor { get; } =
            (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly,
                streamMode, filterConstraints) => new OrbitDataFileReader(fileMappings, filesArchive, filesLock,
                fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints);

        /// <summary>
        /// The counter reader receives no entity, cache, header-only flag or stream mode. It works
        /// only from file mappings, header information, time ranges and filters.
        /// </summary>
        protected override DataFileCounterConstructor CounterConstructor { get; } =
            (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
            {
                return new XmxOrbitDataCounterFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges,
                    filterConstraints);
            };
    }
}
