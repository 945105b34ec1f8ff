/*
 * Plugs the scalar reader and the scalar counter into HdDataFilesReaderBuilder for scalar data
 * entities, using one factory delegate for each.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    using ch.AlraBex.Lantaria.Common.Configuration.Cache;
    using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.Range;
    using ch.AlraBex.Lantaria.Configuration.Xmc;
    using ch.AlraBex.Lantaria.Data.Xmc;

    internal class XmcScalarDataFilesReaderBuilder : HdDataFilesReaderBuilder<IXmcScalarDataEntity>
    {
        /// <summary>
        /// Forwards every argument except headerOnly to the scalar reader.
        /// </summary>
        protected override DataFileReaderConstructor ReaderConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) =>
        {
            return new XmcScalarDataFileStaticDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);
        };

        /// <summary>
        /// Builds the scalar row counter from the same mappings, archive, lock, header information,
        /// time ranges and filters.
        /// </summary>
        protected override DataFileCounterConstructor CounterConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
        {
            return new XmcScalarDataFilesCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
        };
    }
}
