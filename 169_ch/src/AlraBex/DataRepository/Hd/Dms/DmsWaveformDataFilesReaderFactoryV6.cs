/*
 * Factory for waveform files of version 6.0, identified by the waveform content identifier and
 * DataType.Waveform. CreateReader returns a full data reader that needs a waveform data entity and
 * its cache group. CreateCounterReader returns a counter reader over the same file mappings,
 * archive, lock, header information, time ranges and filter constraints. The counter reader gets
 * no entity, cache group, header-only flag or stream mode.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess;
using ch.AlraBex.Lantaria.DataRepository.Hd.Dms;
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace AlraBex.DataRepository.Hd.Dms
{
    internal class DmsWaveformDataFilesReaderFactoryV6 : IHdDataFilesReaderFactory
    {
        /// <summary>
        /// Together with DataType and Version, this describes which stored data this factory reads.
        /// </summary>
        public DataRepositoryContentIdentifier DataRepositoryContentIdentifier => DmsDataRepositoryContentIdentifierProvider.DmsWaveformDataRepositoryContentIdentifier;
        public DataType DataType => DataType.Waveform;
        /// <summary>
        /// A new Version is created on each access. Comparisons against it rely on System.Version
        /// value equality, not on reference identity.
        /// </summary>
        public Version Version => new(6, 0);

        public IHdDataFilesReader CreateReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, 
            IEnumerable<TimeRange> timeRanges, bool headerOnly, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
        {
            // The cast throws InvalidCastException for any entity that is not an
            // IDmsWaveformDataEntity. Callers must pass a waveform entity.
            return new DmsWaveformDataHdFileReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, (IDmsWaveformDataEntity)dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints);
        }

        public IHdDataCounterFileReader CreateCounterReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
        {
            // The 6.0 counter reader works only from the file set, time ranges and constraints, so
            // it needs no entity.
            return new HdWaveformDataFilesReaderV6(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
        }
    }
}
