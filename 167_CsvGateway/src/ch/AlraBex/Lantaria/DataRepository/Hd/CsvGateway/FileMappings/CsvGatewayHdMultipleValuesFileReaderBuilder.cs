/*
 * Gives the shared builder two factory delegates: one makes readers for CsvGatewayScalarDataEntity
 * and one makes file counters. The base builder decides when to call each one and supplies all the
 * arguments. Neither lambda captures any state, so each call builds a fresh, independent object.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.ScalarData;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.FileMappings
{
    internal class CsvGatewayHdMultipleValuesFileReaderBuilder
        : HdDataFilesReaderBuilder<CsvGatewayScalarDataEntity>
    {
        /// <summary>
        /// Set once per builder instance. Each call makes a new
        /// CsvGatewayHdMultipleValuesFileReader from the mappings, archive, lock, header
        /// information, entity, entity cache, time ranges, stream mode and filter constraints,
        /// passed in that order.
        /// </summary>
        protected override DataFileReaderConstructor ReaderConstructor { get; } =
            (fileMappings,
             filesArchive,
             filesLock,
             fileHeaderInformation,
             entity,
             entityCache,
             timeRanges,
             headerOnly,
             streamMode,
             filterConstraints) =>
            {
                return new CsvGatewayHdMultipleValuesFileReader(
                    fileMappings,
                    filesArchive,
                    filesLock,
                    fileHeaderInformation,
                    entity,
                    entityCache,
                    timeRanges,
                    streamMode,
                    filterConstraints);
            };

        /// <summary>
        /// The counter gets neither the entity nor the entity cache. A count therefore depends only
        /// on the file mappings, the time ranges and the filter constraints.
        /// </summary>
        protected override DataFileCounterConstructor CounterConstructor { get; } =
            (
                IEnumerable<IHdFileMapping> fileMappings,
                IFilesArchive filesArchive,
                IFilesLock filesLock,
                IFileHeaderInformation fileHeaderInformation,
                IEnumerable<TimeRange> timeRanges,
                IDataFilterConstraint[] filterConstraints) =>
            {
                return new CsvGatewayScalarDataFilesCounter(
                    fileMappings,
                    filesArchive,
                    filesLock,
                    fileHeaderInformation,
                    timeRanges,
                    filterConstraints);
            };
    }
}
