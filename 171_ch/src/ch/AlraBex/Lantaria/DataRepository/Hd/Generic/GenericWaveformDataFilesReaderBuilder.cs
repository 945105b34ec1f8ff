/*
 * Supplies the delegates the base reader builder uses for generic waveform entities: one builds a
 * GenericWaveformDataFilesReader that receives every argument, including the header-only flag and
 * stream mode, and the other builds a GenericDataCounterFilesReader that counts rows over the
 * given time ranges and filter constraints.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.DataRepository.Hd.Generic;
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
    internal class GenericWaveformDataFilesReaderBuilder : HdDataFilesReaderBuilder<GenericWaveformDataEntity>
    {
        protected override DataFileReaderConstructor ReaderConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) =>
        {
            return new GenericWaveformDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints);
        };

        /// <summary>
        /// Counting receives no entity, cache, header-only flag or stream mode.
        /// </summary>
        protected override DataFileCounterConstructor CounterConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
        {
            return new GenericDataCounterFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
        };
    }
}
