using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2
{
    internal class Mpc4g2SpectrumDataFilesReaderFactory : IHdDataFilesReaderFactory
    {
        private readonly IHdDataFilesReaderBuilder _readerBuilder = new Mpc4g2SpectrumDataFilesReaderBuilder();

        public DataRepositoryContentIdentifier DataRepositoryContentIdentifier => Mpc4g2SpectrumDataFileDefinition.FileDefinition.FileContentIdentifier;

        public DataType DataType => Mpc4g2SpectrumDataFileDefinition.FileDefinition.DataType;

        public Version Version => Mpc4g2SpectrumDataFileDefinition.FileDefinition.CurrentVersionInfo.FileVersion;

        public IHdDataFilesReader CreateReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, bool headerOnly, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
        {
            return _readerBuilder.CreateReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints);
        }

        public IHdDataCounterFileReader CreateCounterReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
        {
            return _readerBuilder.CreateCounterReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
        }
    }
}
