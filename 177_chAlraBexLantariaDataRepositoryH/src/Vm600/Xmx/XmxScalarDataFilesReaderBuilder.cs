/*
 * Gives the HdDataFilesReaderBuilder base its two factories for scalar data.
 * XmxScalarDataFilesReader reads items, and XmxScalarDataCounterFilesReader counts rows.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
	internal class XmxScalarDataFilesReaderBuilder : HdDataFilesReaderBuilder<IXmxScalarDataEntity>
    {
        protected override DataFileReaderConstructor ReaderConstructor { get; } =
            (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) =>
            {
                // Builds the item reader for the scalar entity, passing on the file mappings,
                // archive, lock, header information, cache, time ranges, stream mode and filters.
                return new XmxScalarDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);
            };

        protected override DataFileCounterConstructor CounterConstructor { get; } =
            (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
            {
                // The counter needs no entity, cache or stream mode, only the files, lock, header
                // information, time ranges and filters.
                return new XmxScalarDataCounterFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
            };
    }
}
