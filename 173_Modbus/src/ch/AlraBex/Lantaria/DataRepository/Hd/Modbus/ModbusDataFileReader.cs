/*
 * Reads Modbus rows from Hd data files for one ModbusDataEntity, passing file mappings, archive,
 * lock, time ranges, stream mode and filters unchanged to the generic static reader base and
 * supplying only row decoding. Each row the base hands over has already had its timestamp removed.
 * TryParse turns such a row into a ModbusDataItem, while the prioritization and float-value hooks
 * read just the amplitude. All decoding goes through ModbusDataFile, so these methods depend on
 * its layout: severity byte at offset 0, amplitude float at offset 1.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Modbus
{
    using ch.AlraBex.Lantaria.Common.Configuration.Cache;
    using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.Range;
    using ch.AlraBex.Lantaria.Data.Modbus;
    using ch.AlraBex.Lantaria.Configuration.Modbus;

    /// <summary>
    /// Modbus data file reader.
    /// </summary>
    internal class ModbusDataFileReader
        : HdStaticDataFilesReader<ModbusDataEntity>
    {
        #region Private Fields

        /// <summary>
        /// Logger instance.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ModbusDataFileReader));

        #endregion Private Fields

        #region Protected Properties

        /// <summary>
        /// Shares ModbusDataFile.RowSize (13 bytes) with the value
        /// ModbusDataFileRowWriter.Serialize returns, so reading and writing agree on row length.
        /// </summary>
        protected
            override
            int RowSize { get; } = ModbusDataFile.RowSize;

        #endregion Protected Properties

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ModbusDataFileReader" /> class.
        /// </summary>
        /// <param name="fileMappings">The file mappings.</param>
        /// <param name="filesArchive">Archive manager.</param>
        /// <param name="filesLock">File lock manager.</param>
        /// <param name="fileHeaderInformation">File header information.</param>
        /// <param name="dataEntity">Data entity to read data for.</param>
        /// <param name="dataEntityCacheGroup">The cache group.</param>
        /// <param name="timeRanges">The time ranges.</param>
        /// <param name="streamMode">Stream mode.</param>
        /// <param name="filterConstraints">Filter constraints to apply.</param>
        public
            ModbusDataFileReader( IEnumerable<IHdFileMapping> fileMappings,
                     IFilesArchive filesArchive,
                     IFilesLock filesLock,
                     IFileHeaderInformation fileHeaderInformation,
                     ModbusDataEntity dataEntity,
                     DataEntityCacheGroup dataEntityCacheGroup,
                     IEnumerable<TimeRange> timeRanges,
                     FileArchiveStreamMode streamMode,
                     params IDataFilterConstraint[] filterConstraints )
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
        {
        }

        #endregion Public Constructors

        #region Protected Methods

        /// <summary>
        /// Decodes a whole row into an item. On failure it logs the timestamp and file index and
        /// returns false with a null item, so callers must check the result before using dataItem.
        /// </summary>
        protected
            override
            bool TryParse( DateTime timestamp, Byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem )
        {
            // TryParseRow reads the severity byte first and then the amplitude; if either step
            // fails, control enters this branch.
            if ( !ModbusDataFile.TryParseRow(rowBytesWithoutTimestamp, out Single value, out SeverityLevel severityLevel) )
            {
                LogRowParseError(_logger, timestamp, fileIndex);
                dataItem = null;
                return false;
            }

            // The severity decoded from the row is attached through the object initializer; the
            // constructor call here passes only entity, timestamp and value.
            dataItem = new ModbusDataItem(DataEntity, timestamp, value) { SeverityLevel = severityLevel };
            return true;
        }

        /// <summary>
        /// Reads only the amplitude float and skips the severity byte, so a row whose severity
        /// cannot be parsed can still yield a prioritization value here.
        /// </summary>
        protected
            override
            bool TryParsePrioritizationValue(Byte[] rowBytesWithoutTimestamp, out Single value)
        {
            // The amplitude offset is computed as 13 - 8 - 4 = 1, which is the byte right after
            // the severity byte.
            return ModbusDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
        }

        protected override
            bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, Byte[] rowBytesWithoutTimestamp, out Single value)
        {
            // object.Equals compares by value without throwing, so a null dimensionIdentifier
            // simply falls through to the base.
            if ( object.Equals(dimensionIdentifier, DimensionIdentifier.Amplitude) )
            {
                return ModbusDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
            }

            // Every dimension other than Amplitude is left to the base implementation.
            return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
        }
        #endregion Protected Methods
    }
}
