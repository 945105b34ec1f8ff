/*
 * Supplies the two construction delegates that the HD reader builder base exposes for
 * full-spectrum entities. The reader delegate passes all ten arguments unchanged to a dynamic
 * files reader, including the entity, the entity cache, the header-only flag and the stream mode.
 * The counter delegate passes its six arguments to a static files counter.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    internal class XmxFullSpectrumDataFilesReaderBuilder : HdDataFilesReaderBuilder<XmxFullSpectrumDataEntity>
    {
        protected override DataFileReaderConstructor ReaderConstructor { get; } =
            (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) =>
                new XmxFullSpectrumDynamicDataFilesReader(
                    fileMappings,
                    filesArchive,
                    filesLock,
                    fileHeaderInformation,
                    entity,
                    entityCache,
                    timeRanges,
                    headerOnly,
                    streamMode,
                    filterConstraints);

        /// <summary>
        /// The counter receives no entity, cache, header-only flag or stream mode, only the file
        /// mappings, archive, lock, header information, time ranges and filter constraints.
        /// </summary>
        protected override DataFileCounterConstructor CounterConstructor { get; } =
            (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
                new XmxFullSpectrumDataStaticFilesCounter(
                    fileMappings,
                    filesArchive,
                    filesLock,
                    fileHeaderInformation,
                    timeRanges,
                    filterConstraints);
    }
}
