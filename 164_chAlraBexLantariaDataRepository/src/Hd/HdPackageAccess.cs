/*
 * Serves as the base for HD data repository packages, turning a content identifier, data type and
 * file version into readers, and an entity into a writer. Readers come from factories registered
 * through RegisterFilesReaderFactory when one matches. Otherwise they come from the subclass's
 * builder table, looked up by content identifier and then by data type. A writer is chosen by
 * finding the entity's data type among the available file definitions, taking the first definition
 * that supports the entity, and mapping it to a writer builder delegate. Subclasses supply the
 * package identity, definitions, updaters and both lookup tables.
 */
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess;
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// Base class to be derived for each HD Data Repository type.
    /// </summary>
    public abstract class HdPackageAccess : IHdPackageAccess
    {
        /// <summary>
        /// Each package instance holds its own factory registry, so factories registered on one
        /// instance are not seen by another.
        /// </summary>
        private readonly HdDataFilesReaderFactoryManager _filesReaderFactoryManager = new HdDataFilesReaderFactoryManager();

        /// <summary>
        /// Two-level lookup where the outer key is the file content identifier and the inner key is
        /// the data type; GetFileReaderBuilder throws if either level misses.
        /// </summary>
        protected abstract Dictionary<Guid, Dictionary<DataType, IHdDataFilesReaderBuilder>> FileReaderBuilderByFileContentIdentifier { get; }
        protected abstract Dictionary<IHdDataFileDefinition, HdDataFilesWriterBuilder> FilesWriterByDataType { get; }
        protected delegate IHdDataFilesWriter HdDataFilesWriterBuilder(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, HdDataFilesWriter.FileNamesGetter fileNamesGetter);

        /// <summary>
        /// Factories registered here are consulted before the builder tables in both CreateReader
        /// and CreateCounterReader.
        /// </summary>
        protected void RegisterFilesReaderFactory(IHdDataFilesReaderFactory factory)
        {
            _filesReaderFactoryManager.RegisterFactory(factory);
        }

        #region IHdPackageAccess Members

        public abstract PackageIdentifier Package { get; }


        public abstract Dictionary<DataType, IEnumerable<IHdDataFileDefinition>> AvailableDataFilesDefinitionByDataType { get; }

        public abstract IEnumerable<IHdDataRepositoryUpdater> Updaters { get; }

        public IHdDataFilesReader CreateReader(Guid dataRepositoryContentIdentifier, DataType dataType, Version fileVersion, IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange>? timeRanges, bool headerOnly, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
        {

            // A registered factory matching content identifier, data type and file version wins;
            // only otherwise is the version ignored and the builder table used.
            if (_filesReaderFactoryManager.TryGetFactory(dataRepositoryContentIdentifier, dataType, fileVersion, out var factory))
            {
                return factory.CreateReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints);
            }

            // Throws ArgumentException when the content identifier or the data type has no
            // builder.
            return GetFileReaderBuilder(dataRepositoryContentIdentifier, dataType).CreateReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints);
        }

        public IHdDataCounterFileReader CreateCounterReader(Guid dataRepositoryContentIdentifier, DataType dataType, Version fileVersion, IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange>? timeRanges, params IDataFilterConstraint[] filterConstraints)
        {
            // Same factory-first, builder-fallback order as CreateReader.
            if (_filesReaderFactoryManager.TryGetFactory(dataRepositoryContentIdentifier, dataType, fileVersion, out var factory))
            {
                return factory.CreateCounterReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
            }

            return GetFileReaderBuilder(dataRepositoryContentIdentifier, dataType).CreateCounterReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
        }

        public bool TryCreateWriter(DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IFilesLock filesLock, IFilesArchive filesArchive, IHdDataFilesMapping filesMapping, IHdDataFileOptions dataFileOptions, HdDataFilesWriter.FileNamesGetter fileNamesGetter, out IHdDataFilesWriter fileWriter)
        {
            // These asserts only fire in debug builds and do not guard release builds.
            Debug.Assert(dataEntityCacheGroup != null);
            Debug.Assert(filesLock != null);
            Debug.Assert(filesArchive != null);

            // Assigned before any throw or false return so the out parameter is always set.
            fileWriter = null;
            // An entity missing from the active configuration throws, unlike an unsupported data
            // type or entity, which just returns false.
            if (!dataEntityCacheGroup.TryGetEntityFromActiveConfiguration(dataEntityId,
        out var dataEntity, out _))
            {
                throw new ArgumentException($"{dataEntityId} not found in cache");
            }

            if (!AvailableDataFilesDefinitionByDataType.TryGetValue(dataEntity.DataType, out var dataFilesDefinition))
            {
                return false;
            }

            // Definitions are tried in enumeration order and the first one reporting support for
            // the entity is used, so order matters when several match.
            var dataDefinition = dataFilesDefinition.FirstOrDefault(d => d.IsSupported(dataEntity));

            if (dataDefinition == null)
            {
                return false;
            }

            // The builder is found through the dictionary's key equality on the chosen definition;
            // a supported definition without a builder throws rather than returning false.
            if (!FilesWriterByDataType.TryGetValue(dataDefinition, out var fileWriterBuilder))
            {
                throw new ArgumentException("Data filed writer builder not found", nameof(dataDefinition));
            }
            fileWriter = fileWriterBuilder(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter);
            return true;
        }

        #endregion


        protected HdPackageAccess()
        {
        }

        /// <summary>
        /// Get a data file reader builder for a specific file format and data type
        /// </summary>
        /// <param name="fileType">File format</param>
        /// <param name="dataType">Data type</param>
        /// <returns>Data files reader builder</returns>
        public IHdDataFilesReaderBuilder GetFileReaderBuilder([NotNull] Guid fileType, DataType dataType)
        {
            // The content identifier is checked before the data type, so the exception's parameter
            // name tells which level missed.
            if (!FileReaderBuilderByFileContentIdentifier.TryGetValue(fileType, out var value))
            {
                throw new ArgumentException("Unknow file type", nameof(fileType));
            }

            if (value.TryGetValue(dataType, out var readerBuilder) == false)
            {
                throw new ArgumentException($"Data type not found for file type {fileType}", nameof(dataType));
            }

            return readerBuilder;
        }
    }
}
