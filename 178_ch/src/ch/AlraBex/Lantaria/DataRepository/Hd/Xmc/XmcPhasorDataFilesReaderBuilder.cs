/*
 * Plugs the phasor reader and the phasor counter into the generic HdDataFilesReaderBuilder for
 * phasor data entities. It does this by supplying one factory delegate for each.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Data.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    internal class XmcPhasorDataFilesReaderBuilder : HdDataFilesReaderBuilder<XmcMachinePhasorDataEntity>
    {
        /// <summary>
        /// The headerOnly argument of the delegate is not passed on; every other argument is
        /// forwarded to the phasor reader in the same order.
        /// </summary>
        protected override DataFileReaderConstructor ReaderConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) =>
        {
            return new XmcPhasorDataFileStaticDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);
        };

        /// <summary>
        /// Builds the row counter for phasor files from the same file mappings, archive, lock,
        /// header information, time ranges and filters.
        /// </summary>
        protected override DataFileCounterConstructor CounterConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
        {
            return new XmcPhasorDataFilesCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
        };
    }
}
