/*
 * Gives the generic reader builder two factory delegates for filtered-orbit entities. One creates
 * an XmxFilteredOrbitDataFilesReader and passes every argument straight through. The other creates
 * an HdRepositoryXmxFilteredOrbitDataCounterFileReader.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    using ch.AlraBex.Lantaria.Common.Configuration.Cache;
    using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.Range;
    using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

    internal class XmxFilteredOrbitDataFilesReaderBuilder : HdDataFilesReaderBuilder<XmxFilteredOrbitDataEntity>
    {
        protected override DataFileReaderConstructor ReaderConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) =>
        {
            return new XmxFilteredOrbitDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints);
        };

        /// <summary>
        /// The counter delegate gets no entity, cache, headerOnly or stream mode, only what locates
        /// and filters the rows.
        /// </summary>
        protected override DataFileCounterConstructor CounterConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
        {
            return new HdRepositoryXmxFilteredOrbitDataCounterFileReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
        };
    }
}
