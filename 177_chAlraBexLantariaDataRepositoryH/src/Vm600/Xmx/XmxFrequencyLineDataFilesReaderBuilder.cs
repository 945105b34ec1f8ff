/*
 * Gives the generic reader builder two factory delegates for frequency-line entities. The reader
 * delegate builds an XmxFrequencyLineDataFilesReader, and the counter delegate builds an
 * XmxFrequencyLineDataFilesCounter.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.Range;

    using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.Cache;

    internal class XmxFrequencyLineDataFilesReaderBuilder : HdDataFilesReaderBuilder<XmxFrequencyLineDomainDataEntity>
    {
        protected override DataFileReaderConstructor ReaderConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) =>
        {
            // headerOnly is received but not passed on, because this reader's constructor has no
            // such parameter.
            return new XmxFrequencyLineDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);
        };

        protected override DataFileCounterConstructor CounterConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
        {
            return new XmxFrequencyLineDataFilesCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
        };
    }
}
