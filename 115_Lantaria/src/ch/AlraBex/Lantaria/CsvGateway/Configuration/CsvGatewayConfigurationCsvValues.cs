/*
 * Holds the values of one CSV row of the gateway configuration format: four header values plus the
 * fields of a processing block, a data entity, and its fixed-limits and acceptance-region alarms.
 * The writer reads these properties when it writes headers and rows, so callers set them before
 * each call.
 */
using System;
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    public class CsvGatewayConfigurationCsvValues
    {
        /// <summary>
        /// All four header values are read without null checks by the writer's WriteHeaderComments,
        /// so each must be set before it runs.
        /// </summary>
        public CsvWriteValue<string> HeaderVersion { get; set; }
        public CsvWriteValue<DateTime> HeaderDate { get; set; }
        public CsvWriteValue<int> HeaderRevision { get; set; }
        public CsvWriteValue<string> HeaderComputer { get; set; }        

        /// <summary>
        /// Row fields may be left null: the writer then omits that field from the row's value map.
        /// </summary>
        public ICsvValue<string> ProcessingBlockName { get; set; }
        public ICsvValue<bool> ProcessingBlockIsDisable { get; set; }

        public ICsvValue<CsvGatewayDataEntityType> DataEntityType { get; set; }
        public ICsvValue<string> DataEntityName { get; set; }
        public ICsvValue<bool> DataEntityIsDisable { get; set; }

        public ICsvValue<string> DataEntityAmplitudeColumnName { get; set; }
        public ICsvValue<string> DataEntityPhaseColumnName { get; set; }
        public ICsvValue<string> DataEntitySpeedColumnName { get; set; }
        public ICsvValue<string> DataEntityQualityColumnName { get; set; }

        public ICsvValue<Unit> DataEntitySpeedUnit { get; set; }
        public ICsvValue<PhysicalQuantity> DataEntityPhysicalQuantity { get; set; }
        public ICsvValue<Unit> DataEntityUnit { get; set; }
        public ICsvValue<RectifierFamily> DataEntityQualifier { get; set; }
        public ICsvValue<RectifierFamily> DataEntityPhaseQualifier { get; set; }
        public ICsvValue<PhysicalValue> DataEntityMinFullDisplay { get; set; }
        public ICsvValue<PhysicalValue> DataEntityMaxFullDisplay { get; set; }

        public ICsvValue<bool> FixedLimitsAlarmIsDisabled { get; set; }
        public ICsvValue<bool> FixedLimitsAlarmIsEventGenerationDisabled { get; set; }
        public ICsvValue<Unit> FixedLimitsAlarmUnit { get; set; }
        /// <summary>
        /// Array-valued fields go through the same writer ToString call, keyed by the field's
        /// SystemName, as single values.
        /// </summary>
        public ICsvValue<float[]> FixedLimitsAlarmLimits { get; set; }
        public ICsvValue<SeverityLevel[]> FixedLimitsAlarmSeverities { get; set; }

        public ICsvValue<bool> AcceptanceRegionAlarmIsDisabled { get; set; }
        public ICsvValue<bool> AcceptanceRegionAlarmIsEventGenerationDisabled { get; set; }
        public ICsvValue<PhysicalValue> AcceptanceRegionAlarmMinAmplitude { get; set; }
        public ICsvValue<PhysicalValue> AcceptanceRegionAlarmMaxAmplitude { get; set; }
        public ICsvValue<PhysicalValue> AcceptanceRegionAlarmMinPhase { get; set; }
        public ICsvValue<PhysicalValue> AcceptanceRegionAlarmMaxPhase { get; set; }
        public ICsvValue<SeverityLevel> AcceptanceRegionAlarmInsideSeverity { get; set; }
        public ICsvValue<SeverityLevel> AcceptanceRegionAlarmOutsideSeverity { get; set; }
    }
}
