/*
 * Supplies the HdDataFilesReaderBuilder base with the two factories it needs for phasor data. One
 * creates an XmxPhasorDataFilesReader for reading items, and the other creates a PhasorFileReader
 * for counting.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
	internal class XmxPhasorDataFilesReaderBuilder : HdDataFilesReaderBuilder<XmxPhasorDomainDataEntity>
    {
        protected override DataFileReaderConstructor ReaderConstructor { get; } =
            (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) =>
            {
                return new XmxPhasorDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);
            };

        protected override DataFileCounterConstructor CounterConstructor { get; } =
            (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
            {
                // Counting goes through PhasorFileReader, which takes no entity, cache or stream
                // mode, only the files, lock, header information, time ranges and filters.
                return new PhasorFileReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
            };
    }
}
