/*
 * Turns a generic reader request into one for a single data entity type. Both factory methods
 * check that at least one file mapping is given and that every mapping shares the first mapping's
 * file version. They then pass their arguments unchanged to a constructor delegate that the
 * derived class supplies through an abstract property. CreateReader also requires the entity to be
 * a TDataEntity, while CreateCounterReader takes no entity at all.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

#pragma warning disable 1591, 1573

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public abstract class HdDataFilesReaderBuilder<TDataEntity> : IHdDataFilesReaderBuilder where TDataEntity : class, IDataEntity
    {
        /// <summary>
        /// Signature a derived class provides to build a full reader; it receives the entity
        /// already cast to TDataEntity.
        /// </summary>
        public delegate IHdDataFilesReader DataFileReaderConstructor(IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive filesArchive,
            IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation,
            TDataEntity dataEntity,
            DataEntityCacheGroup dataEntityCacheGroup,
            IEnumerable<TimeRange> timeRanges,
            bool headerOnly,
            FileArchiveStreamMode streamMode,
            params IDataFilterConstraint[] filterConstraints);

        /// <summary>
        /// Counter readers are built without an entity, cache group, header-only flag or stream
        /// mode.
        /// </summary>
        public delegate IHdDataCounterFileReader DataFileCounterConstructor(IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive filesArchive,
            IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation,
            IEnumerable<TimeRange> timeRanges,
            params IDataFilterConstraint[] filterConstraints);

        public IHdDataFilesReader CreateReader(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive filesArchive,
            IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation,
            IDataEntity dataEntity,
            DataEntityCacheGroup dataEntityCacheGroup,
            IEnumerable<TimeRange> timeRanges,
            bool headerOnly,
            FileArchiveStreamMode streamMode,
            params IDataFilterConstraint[] filterConstraints)
        {
            // fileMappings is enumerated several times here and again by the constructor, so a
            // lazily computed sequence is evaluated on each pass.
            if (!fileMappings.Any())
            {
                throw new ArgumentException($@"{nameof(fileMappings)}: Empty sequence of file mappings", nameof(fileMappings));
            }

            // The static Equals treats two null versions as equal. For mappings with versions 1.0,
            // 1.0 and 2.0, the third fails the check and the call throws.
            var fileVersion = fileMappings.First().FileVersion;
            if (fileMappings.Any(m => !Equals(m.FileVersion, fileVersion)))
            {
                throw new ArgumentException($@"{nameof(fileMappings)}: some mappings do not have file version {fileVersion}", nameof(fileMappings));
            }

            // as yields null both for a null entity and for one of another type, so either case
            // raises ArgumentException naming dataEntity.
            var dataEntityTyped = dataEntity as TDataEntity;
            if (dataEntityTyped == null)
            {
                throw new ArgumentException(@"Expected data entity is not of type: " + typeof (TDataEntity).Name, nameof(dataEntity));
            }
            return ReaderConstructor(fileMappings,
                filesArchive,
                filesLock,
                fileHeaderInformation,
                dataEntityTyped,
                dataEntityCacheGroup,
                timeRanges,
                headerOnly,
                streamMode,
                filterConstraints);
        }

        public IHdDataCounterFileReader CreateCounterReader(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive filesArchive,
            IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation,
            IEnumerable<TimeRange> timeRanges,
            params IDataFilterConstraint[] filterConstraints)
        {
            if (!fileMappings.Any())
            {
                throw new ArgumentException($@"{nameof(fileMappings)}: Empty sequence of file mappings", nameof(fileMappings));
            }

            // Same validation as CreateReader, so a counter reader is only built over mappings of
            // one file version.
            var fileVersion = fileMappings.First().FileVersion;
            if (fileMappings.Any(m => !Equals(m.FileVersion, fileVersion)))
            {
                throw new ArgumentException($@"{nameof(fileMappings)}: some mappings do not have file version {fileVersion}", nameof(fileMappings));
            }

            return CounterConstructor(fileMappings,
                filesArchive,
                filesLock,
                fileHeaderInformation,
                timeRanges,
                filterConstraints);
        }

        /// <summary>
        /// Supplied by derived classes; the returned delegate is invoked on every CreateReader call
        /// after validation passes.
        /// </summary>
        protected abstract DataFileReaderConstructor ReaderConstructor { get; }

        protected abstract DataFileCounterConstructor CounterConstructor { get; }
    }
}
