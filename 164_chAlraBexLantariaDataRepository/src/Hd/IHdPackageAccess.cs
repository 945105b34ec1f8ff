/*
 * Declares the access to one package's data file handling: the package identifier, the data file
 * definitions grouped by data type, the repository updaters, and methods that build reader
 * builders, readers, counter readers and writers. CreateReader and CreateCounterReader take a
 * content identifier, data type and file version on top of the parameters of the reader factory's
 * methods, and these three match the properties that factory exposes. The writer is produced
 * through the Try pattern instead of being returned directly.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public interface IHdPackageAccess
    {
        /// <summary>
        /// Package
        /// </summary>
        PackageIdentifier Package { get; }

        /// <summary>
        /// Available data file definitions for the particular data repository content identifier.
        /// </summary>
        Dictionary<DataType, IEnumerable<IHdDataFileDefinition>> AvailableDataFilesDefinitionByDataType { get; }
        /// <summary>
        /// Updaters available for this package, each of which declares its from and to versions.
        /// </summary>
        IEnumerable<IHdDataRepositoryUpdater> Updaters { get; }

        IHdDataFilesReaderBuilder GetFileReaderBuilder(Guid fileType, DataType dataType);

        IHdDataFilesReader CreateReader(Guid dataRepositoryContentIdentifier, DataType dataType,
            Version fileVersion, IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation, IDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup,
            IEnumerable<TimeRange> timeRanges, bool headerOnly, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints);

        /// <summary>
        /// Same selector values as CreateReader, but it takes no data entity, cache group,
        /// header-only flag or stream mode.
        /// </summary>
        IHdDataCounterFileReader CreateCounterReader(Guid dataRepositoryContentIdentifier, DataType dataType,
            Version fileVersion, IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints);

        /// <summary>
        /// Following the Try pattern, fileWriter should only be used when this returns true; file
        /// names are obtained through the supplied FileNamesGetter delegate.
        /// </summary>
        bool TryCreateWriter(DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IFilesLock filesLock,
            IFilesArchive filesArchive, IHdDataFilesMapping filesMapping, IHdDataFileOptions dataFileOptions,
            HdDataFilesWriter.FileNamesGetter fileNamesGetter, out IHdDataFilesWriter fileWriter);
    }
}
