/*
 * Turns one CSV row into a scalar gateway data item for entities of type
 * CsvGatewayScalarDataEntity. IsApplicable selects the entity, and GetCsvFieldDefinition declares
 * its amplitude, quality and speed columns. TryCreateDataItemFromCsv reads those columns through
 * the gateway reader, converts amplitude and speed to reference units, and appends the item to the
 * reader's CsvValues list. The factory keeps no state of its own besides the shared logger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils.Csv.DataItemCsvReader;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;
using ch.AlraBex.Lantaria.Csv;
using ch.AlraBex.Lantaria.Data.CsvGateway.Data;

namespace ch.AlraBex.Lantaria.CsvGateway.Data {
    public class CsvGatewayScalarDataItemCsvReaderFactory : IDataItemCsvReaderFactory
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(CsvGatewayScalarDataItemCsvReaderFactory));

        public bool IsApplicable(DataEntity dataEntity)
        {
            return dataEntity is CsvGatewayScalarDataEntity;
        }

        /// <summary>
        /// The cast is unchecked, so an entity that does not pass IsApplicable throws
        /// InvalidCastException. The three definitions are keyed by the column names configured on
        /// the entity.
        /// </summary>
        public IEnumerable<CsvFieldDefinition> GetCsvFieldDefinition(DataEntity dataEntity)
        {
            var scalarDefinition = (CsvGatewayScalarDataEntity) dataEntity;

            return new CsvFieldDefinition[] {
                    new SimpleCsvFieldDefinition<float>(scalarDefinition.AmplitudeCsvColumnName, new CsvColumnDefinition<float>(scalarDefinition.AmplitudeCsvColumnName, false, false, false, 0.0f)),
                    new SimpleCsvFieldDefinition<CsvGatewayDataFlags>(scalarDefinition.QualityCsvColumnName, new CsvColumnDefinition<CsvGatewayDataFlags>(scalarDefinition.QualityCsvColumnName, false, false, true, CsvGatewayDataFlags.Good)),
                    new SimpleCsvFieldDefinition<float?>(scalarDefinition.SpeedCsvColumnName, new CsvColumnDefinition<float?>(scalarDefinition.SpeedCsvColumnName, false, false, true, null))};
        }

        /// <summary>
        /// Every TryGetValue runs even after an earlier one fails, because &amp;= does not
        /// short-circuit, so results gathers information for all three columns. Once valuesRead
        /// turns false it stays false, and each later warning is logged as well.
        /// </summary>
        public bool TryCreateDataItemFromCsv(DataEntity dataEntity, CsvWithDefinitionReader csvReader, ICollection<CsvResultInfo> results, DateTime timeStamp)
        {
            bool valuesRead = true;
            var scalarDataItem = (CsvGatewayScalarDataEntity)dataEntity;
            var csvGatewayCsvReader = (CsvGatewayDataFileCsvReader) csvReader;

            valuesRead &= csvGatewayCsvReader.TryGetValue(scalarDataItem.AmplitudeCsvColumnName, out CsvReadValue<float> amplitude, results);
            if (!valuesRead)
            {
                _logger.Warning($"Couldn't read amplitude while reading from line #{csvReader.CurrentLineNumber}");
            }

            valuesRead &= csvGatewayCsvReader.TryGetValue(scalarDataItem.QualityCsvColumnName, out CsvReadValue<CsvGatewayDataFlags> dataFlags, results);
            if (!valuesRead)
            {
                _logger.Warning($"Couldn't read dataFlags while reading from line #{csvReader.CurrentLineNumber}");
            }

            valuesRead &= csvGatewayCsvReader.TryGetValue(scalarDataItem.SpeedCsvColumnName, out CsvReadValue<float?> speed, results);
            if (!valuesRead)
            {
                _logger.Warning($"Couldn't read speed while reading from line #{csvReader.CurrentLineNumber}");
            }

            // A fully successful read with no amplitude value returns true yet adds no item.
            // Quality is used as read, and a null speed value stays null instead of being
            // converted.
            if (valuesRead && amplitude.IsValuePresent)
            {
                var csvValue = scalarDataItem.Unit.ConvertToReference(amplitude.Value);
                var csvSpeedValue = speed.Value!=null ? scalarDataItem.SpeedUnit.ConvertToReference(speed.Value.Value) : (float?)null;
                csvGatewayCsvReader.CsvValues.CsvGatewayDataItems.Add(new CsvGatewayScalarDataItem(scalarDataItem, timeStamp, csvValue, dataFlags.Value,csvSpeedValue));
            }

            return valuesRead;
        }

        public int GetFactoryPriority() { return 100; }
    }
}
