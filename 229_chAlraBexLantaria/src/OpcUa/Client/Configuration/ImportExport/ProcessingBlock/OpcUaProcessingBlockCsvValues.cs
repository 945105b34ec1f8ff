/*
 * Holds the values for the processing-block CSV writer: four header values, written as comment
 * lines, and the block, entity and alarm columns of the current row. The writer reads the header
 * values directly, while a row property left null adds no entry for its field. The same instance
 * is reused from row to row.
 */
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Csv;
using System;

namespace ch.AlraBex.Lantaria.OpcUa.Client.Configuration.ImportExport.ProcessingBlock
{
    public class OpcUaProcessingBlockCsvValues
    {
        /// <summary>
        /// All four header values must be set before WriteHeaderComments, which reads their Value
        /// without a null check.
        /// </summary>
        public CsvWriteValue<string> HeaderVersion { get; set; }
        public CsvWriteValue<DateTime> HeaderDate { get; set; }
        public CsvWriteValue<int> HeaderRevision { get; set; }
        public CsvWriteValue<string> HeaderComputer { get; set; }
        /// <summary>
        /// Row values are interfaces and may stay null; the writer then adds no entry for that
        /// field.
        /// </summary>
        public ICsvValue<string> ProcessingBlockName { get; set; }
        public ICsvValue<bool> ProcessingBlockIsDisable { get; set; }
        public ICsvValue<TimeSpan> ProcessingBlockPublishingInterval { get; set; }
        public ICsvValue<OpcUaTimestamping> ProcessingBlockTimestamping { get; set; }
        public ICsvValue<string> DataEntityName { get; set; }
        public ICsvValue<bool> DataEntityIsDisable { get; set; }
        public ICsvValue<string> DataEntityOpcNode { get; set; }
        public ICsvValue<PhysicalQuantity> DataEntityPhysicalQuantity { get; set; }
        public ICsvValue<Unit> DataEntityUnit { get; set; }
        public ICsvValue<RectifierFamily> DataEntityQualifier { get; set; }
        public ICsvValue<float> DataEntityScaleFactor { get; set; }
        public ICsvValue<float> DataEntityOffset { get; set; }
        public ICsvValue<PhysicalValue> DataEntityMinFullDisplay { get; set; }
        public ICsvValue<PhysicalValue> DataEntityMaxFullDisplay { get; set; }
        /// <summary>
        /// The alarm fields are written in the same row as the entity they belong to.
        /// </summary>
        public ICsvValue<bool> AlarmIsDisabled { get; set; }
        public ICsvValue<bool> AlarmIsEventGenerationDisabled { get; set; }
        public ICsvValue<Unit> AlarmUnit { get; set; }
        public ICsvValue<float[]> AlarmLimits { get; set; }
        public ICsvValue<SeverityLevel[]> AlarmSeverities { get; set; }
    }
}
