/*
 * Turns the binary rows of a scalar entity's history files into data items, and can also pull
 * single numbers such as amplitude or speed from a row without building a whole item. The base
 * reader works through the file mappings, time ranges, locks and filter constraints. It calls back
 * into this class with each row's timestamp already split from the remaining bytes. RowSize tells
 * the base how many bytes a row takes. The row readers decode every field, so this class only
 * routes bytes to them and wraps the results.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;
using ch.AlraBex.Lantaria.CsvGateway.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.ScalarData;
using ch.AlraBex.Lantaria.Data.CsvGateway.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.FileMappings
{
    /// <summary>
    /// Reads history rows for one scalar channel; the row layout is owned by
    /// CsvGatewayScalarDataFileRowReader, so this reader and the writer must agree on it.
    /// </summary>
    internal class CsvGatewayHdMultipleValuesFileReader : HdStaticDataFilesReader<CsvGatewayScalarDataEntity>
    {
        /// <summary>
        /// Taken from the scalar row reader, not written as a number here, so a change to the row
        /// layout changes the row size in the same place.
        /// </summary>
        protected override int RowSize => CsvGatewayScalarDataFileRowReader.RowSize;

        /// <summary>
        /// Holds no state of its own: every argument, including the entity and the filter
        /// constraints, goes to the base unchanged and in the same order.
        /// </summary>
        public CsvGatewayHdMultipleValuesFileReader(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive filesArchive,
            IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation,
            CsvGatewayScalarDataEntity dataEntity,
            DataEntityCacheGroup dataEntityCacheGroup,
            IEnumerable<TimeRange> timeRanges,
            FileArchiveStreamMode streamMode,
            params IDataFilterConstraint[] filterConstraints)
            : base(
                fileMappings,
                filesArchive,
                filesLock,
                fileHeaderInformation,
                dataEntity,
                dataEntityCacheGroup,
                timeRanges,
                streamMode,
                filterConstraints)
        {
        }

        /// <summary>
        /// Decodes one row into a CsvGatewayScalarDataItem for DataEntity at the given timestamp;
        /// the fileIndex argument is not used here.
        /// </summary>
        protected override bool TryParse(
            DateTime timestamp,
            byte[] rowBytesWithoutTimestamp,
            int fileIndex,
            out ILantariaDataItem dataItem)
        {
            if (!CsvGatewayScalarDataFileRowReader.TryParseRow(
                    rowBytesWithoutTimestamp,
                    out var isValuePresent,
                    out var rowValue,
                    out var flags,
                    out var speed,
                    out var severityLevel))
            {
                // A row that cannot be decoded gives no item, so the out value is set to null
                // before false is returned.
                dataItem = null;
                return false;
            }

            // When the row marks its value as absent, null is passed in place of the decoded
            // number, so an absent reading is not read back as a real value such as 0.
            dataItem = new CsvGatewayScalarDataItem(
                DataEntity,
                timestamp,
                speed,
                flags,
                isValuePresent ? rowValue : null)
            {
                SeverityLevel = severityLevel
            };
            return true;
        }

        /// <summary>
        /// The row amplitude is the prioritization value; the result comes straight from the row
        /// reader with no scaling.
        /// </summary>
        protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float amplitude)
        {
            return CsvGatewayScalarDataFileRowReader.TryParseRowAmplitude(rowBytesWithoutTimestamp, out amplitude);
        }

        /// <summary>
        /// Keeps the three-way ParseBlockValueResult from the row reader, so the caller can tell
        /// results other than Success apart.
        /// </summary>
        protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
        {
            return DataAccess.StaticData.CsvGatewayStaticDataFileRowReader.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
        }

        /// <summary>
        /// Reads one dimension straight from the row bytes, so no full item has to be built.
        /// </summary>
        protected override bool TryGetFloatValue(
            DimensionIdentifier dimensionIdentifier,
            DateTime timestamp,
            byte[] rowBytesWithoutTimestamp,
            out float value)
        {
            if (dimensionIdentifier == DimensionIdentifier.Amplitude)
            {
                return CsvGatewayScalarDataFileRowReader.TryParseRowAmplitude(
                    rowBytesWithoutTimestamp,
                    out value);
            }

            // Only ParseBlockValueResult.Success counts as a value here; any other result from the
            // speed parse gives false.
            if (dimensionIdentifier == DimensionIdentifier.RotationSpeed)
            {
                return DataAccess.StaticData.CsvGatewayStaticDataFileRowReader.TryParseRowSpeed(
                           rowBytesWithoutTimestamp,
                           out value)
                       == ParseBlockValueResult.Success;
            }

            // Dimensions other than Amplitude and RotationSpeed are left to the base
            // implementation.
            return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
        }
    }
}
