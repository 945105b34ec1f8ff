/*
 * Tells the generic Hd reader builder how to create Modbus readers. One delegate builds a
 * ModbusDataFileReader for entity data, and the other builds a ModbusDataCounterFilesReader for
 * counting. Both are plain lambdas stored in get-only properties, created once per builder
 * instance. Each forwards its arguments in the order the target reader's constructor expects.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Modbus
{
    using ch.AlraBex.Lantaria.Common.Configuration.Cache;
    using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.Range;
    using ch.AlraBex.Lantaria.Configuration.Modbus;

    /// <summary>
    /// Modbus data file reader builder.
    /// </summary>
    internal class ModbusDataFilesReaderBuilder
        : HdDataFilesReaderBuilder<ModbusDataEntity>
    {
        #region Protected Properties

        /// <summary>
        /// The reader constructor takes mappings, archive, lock, header information, entity, cache
        /// group, time ranges, stream mode and filters, and this lambda maps the delegate arguments
        /// onto that order. filterConstraints arrives as an array, so it binds directly to the
        /// params parameter.
        /// </summary>
        protected
            override
            DataFileReaderConstructor ReaderConstructor { get; } = ( IEnumerable<IHdFileMapping> fileMappings,
                                                                     IFilesArchive filesArchive,
                                                                     IFilesLock filesLock,
                                                                     IFileHeaderInformation fileHeaderInformation,
                                                                     ModbusDataEntity entity,
                                                                     DataEntityCacheGroup entityCache,
                                                                     IEnumerable<TimeRange> timeRanges,
                                                                     Boolean headerOnly,
                                                                     FileArchiveStreamMode streamMode,
                                                                     IDataFilterConstraint[] filterConstraints ) =>
                new ModbusDataFileReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);

        /// <summary>
        /// Parameter types are inferred from the DataFileCounterConstructor delegate. The counter
        /// reader needs no entity, cache group or stream mode, only mappings, archive, lock, header
        /// information, time ranges and filters.
        /// </summary>
        protected override DataFileCounterConstructor CounterConstructor { get; } = ( fileMappings,
                                                                                      filesArchive,
                                                                                      filesLock,
                                                                                      fileHeaderInformation,
                                                                                      timeRanges,
                                                                                      filterConstraints ) =>
                                                                                    new ModbusDataCounterFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
        #endregion Protected Properties
    }
}
