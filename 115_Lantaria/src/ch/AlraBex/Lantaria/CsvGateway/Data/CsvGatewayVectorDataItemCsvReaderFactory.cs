/*
 * Turns one CSV row into a vector gateway data item, pairing an amplitude with a phase, for
 * entities of type CsvGatewayVectorDataEntity. GetCsvFieldDefinition declares four columns named
 * by the entity: amplitude, phase, quality and speed. TryCreateDataItemFromCsv reads them through
 * the gateway reader and converts amplitude and speed with the entity's units and phase from
 * degrees. It then appends a CsvGatewayVectorDataItem holding a LantariaPolarValue to the reader's
 * CsvValues list. It follows the scalar factory step for step, adding the phase column and the
 * polar value.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils.Csv.DataItemCsvReader;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;
using ch.AlraBex.Lantaria.Csv;
using ch.AlraBex.Lantaria.Data.CsvGateway.Data;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.CsvGateway.Data
{
    public class CsvGatewayVectorDataItemCsvReaderFactory : IDataItemCsvReaderFactory
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(CsvGatewayVectorDataItemCsvReaderFactory));

        public bool IsApplicable(DataEntity dataEntity)
        {
            return dataEntity is CsvGatewayVectorDataEntity;
        }

        public IEnumerable<CsvFieldDefinition> GetCsvFieldDefinition(DataEntity dataEntity)
        {
            // The cast is unchecked, so an entity that does not pass IsApplicable throws
            // InvalidCastException.
            var scalarDefinition = (CsvGatewayVectorDataEntity)dataEntity;

            return new CsvFieldDefinition[] {
                    new SimpleCsvFieldDefinition<float>(scalarDefinition.AmplitudeCsvColumnName, new CsvColumnDefinition<float>(scalarDefinition.AmplitudeCsvColumnName, false, false, false, 0.0f)),
                    new SimpleCsvFieldDefinition<float>(scalarDefinition.PhaseCsvColumnName, new CsvColumnDefinition<float>(scalarDefinition.PhaseCsvColumnName, false, false, false, 0.0f)),
                    new SimpleCsvFieldDefinition<CsvGatewayDataFlags>(scalarDefinition.QualityCsvColumnName, new CsvColumnDefinition<CsvGatewayDataFlags>(scalarDefinition.QualityCsvColumnName, false, false, true, CsvGatewayDataFlags.Good)),
                    new SimpleCsvFieldDefinition<float?>(scalarDefinition.SpeedCsvColumnName, new CsvColumnDefinition<float?>(scalarDefinition.SpeedCsvColumnName, false, false, true, null))
            };
        }

        /// <summary>
        /// The reader must be a CsvGatewayDataFileCsvReader, because the cast is what gives access
        /// to its CsvValues list. The new item is stored there instead of being returned.
        /// </summary>
        public bool TryCreateDataItemFromCsv(DataEntity dataEntity, CsvWithDefinitionReader csvReader, ICollection<CsvResultInfo> results, DateTime timeStamp)
        {
            var valuesRead = true;
            var vectorDataItem = (CsvGatewayVectorDataEntity)dataEntity;
            var csvGatewayCsvReader = (CsvGatewayDataFileCsvReader)csvReader;

            // All four reads run even after one fails, since &= evaluates its right side every
            // time. A single failure keeps valuesRead false, so each later warning fires as well.
            valuesRead &= csvGatewayCsvReader.TryGetValue(vectorDataItem.AmplitudeCsvColumnName, out CsvReadValue<float> amplitude, results);
            if (!valuesRead)
            {
                _logger.Warning($"Couldn't read amplitude while reading from line #{csvReader.CurrentLineNumber}");
            }

            valuesRead &= csvGatewayCsvReader.TryGetValue(vectorDataItem.PhaseCsvColumnName, out CsvReadValue<float> phase, results);
            if (!valuesRead)
            {
                _logger.Warning($"Couldn't read phase while reading from line #{csvReader.CurrentLineNumber}");
            }

            valuesRead &= csvGatewayCsvReader.TryGetValue(vectorDataItem.QualityCsvColumnName, out CsvReadValue<CsvGatewayDataFlags> dataFlags, results);
            if (!valuesRead)
            {
                _logger.Warning($"Couldn't read dataFlags while reading from line #{csvReader.CurrentLineNumber}");
            }

            valuesRead &= csvGatewayCsvReader.TryGetValue(vectorDataItem.SpeedCsvColumnName, out CsvReadValue<float?> speed, results);
            if (!valuesRead)
            {
                _logger.Warning($"Couldn't read speed while reading from line #{csvReader.CurrentLineNumber}");
            }

            // Both amplitude and phase must be present. If either is absent while all reads
            // succeeded, the method returns true without adding an item.
            if (valuesRead && amplitude.IsValuePresent && phase.IsValuePresent)
            {
                var csvValue = vectorDataItem.Unit.ConvertToReference(amplitude.Value);
                var csvSpeedValue = speed.Value != null ? vectorDataItem.SpeedUnit.ConvertToReference(speed.Value.Value) : (float?)null;
                // Phase is taken as degrees and converted to the reference angle unit, independent
                // of the units configured on the entity.
                var csvPhase = SystemUnitsProvider.Units.Degree.ConvertToReference(phase.Value);

                csvGatewayCsvReader.CsvValues.CsvGatewayDataItems.Add(new CsvGatewayVectorDataItem(vectorDataItem, timeStamp, new LantariaPolarValue(csvValue, csvPhase), dataFlags.Value, csvSpeedValue));
            }

            return valuesRead;
        }

        /// <summary>
        /// Returns the same priority as the scalar factory.
        /// </summary>
        public int GetFactoryPriority() { return 100; }
    }
}
