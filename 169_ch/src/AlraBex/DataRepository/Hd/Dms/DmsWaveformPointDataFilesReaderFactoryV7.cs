/*
 * Factory for single waveform points from version 7.0 files. It carries the waveform content
 * identifier but reports DataType.WaveformPoint. CreateReader returns the 7.0 point reader and
 * ignores headerOnly, because that reader does not accept it. CreateCounterReader returns the same
 * 7.0 waveform counter reader that the 7.0 waveform factory uses.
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

namespace AlraBex.DataRepository.Hd.Dms
{
    internal class DmsWaveformPointDataFilesReaderFactoryV7 : IHdDataFilesReaderFactory
    {
        /// <summary>
        /// Shares the waveform content identifier, so the data type is what tells this factory
        /// apart from the waveform factory of the same version.
        /// </summary>
        public DataRepositoryContentIdentifier DataRepositoryContentIdentifier => DmsDataRepositoryContentIdentifierProvider.DmsWaveformDataRepositoryContentIdentifier;
        public DataType DataType => DataType.WaveformPoint;
        /// <summary>
        /// A new Version is created on each access. Comparisons against it rely on System.Version
        /// value equality.
        /// </summary>
        public Version Version => new(7, 0);

        public IHdDataFilesReader CreateReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, 
            IEnumerable<TimeRange> timeRanges, bool headerOnly, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
        {
            // The cast is to the concrete WaveformPointDataEntity and throws InvalidCastException
            // for any other entity. headerOnly is not passed on.
            return new DmsWaveformPointDataFilesReaderV7(fileMappings, filesArchive, filesLock, fileHeaderInformation, (WaveformPointDataEntity)dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints);
        }

        public IHdDataCounterFileReader CreateCounterReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
        {
            // Points are counted with the waveform counter reader, since they come from the same
            // files.
            return new HdWaveformDataFilesReaderV7(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
        }
    }
}
