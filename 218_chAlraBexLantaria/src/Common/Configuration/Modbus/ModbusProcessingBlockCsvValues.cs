/*
 * Holds one row of a Modbus processing-block CSV, shared in shape by the reader and the writer.
 * The four header values are used only by the writer's header comments. Each column property
 * carries an ICsvValue, where null means the column was not read or cleared after a failed line,
 * and the writer leaves such a column out.
 */
using System;
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.Common.Configuration.Modbus
{
    public class ModbusProcessingBlockCsvValues
    {
        /// <summary>
        /// Header metadata written as comment lines by WriteHeaderComments, which reads Value on
        /// each, so all four must be set before that call.
        /// </summary>
        public CsvWriteValue<string> HeaderVersion { get; set; }
        public CsvWriteValue<DateTime> HeaderDate { get; set; }
        public CsvWriteValue<int> HeaderRevision { get; set; }
        public CsvWriteValue<string> HeaderComputer { get; set; }
        /// <summary>
        /// Column values from here on map one to one to the definition's columns by matching names,
        /// in both the reader and the writer.
        /// </summary>
        public ICsvValue<string> ProcessingBlockName { get; set; }
        public ICsvValue<bool> ProcessingBlockIsDisable { get; set; }
        public ICsvValue<TimeSpan> ProcessingBlockUpdateRate { get; set; }
        public ICsvValue<bool> ProcessingBlockRequestDataInBlock { get; set; }
        public ICsvValue<string> DataEntityName { get; set; }
        public ICsvValue<bool> DataEntityIsDisable { get; set; }
        public ICsvValue<PhysicalQuantity> DataEntityPhysicalQuantity { get; set; }
        public ICsvValue<Unit> DataEntityUnit { get; set; }
        public ICsvValue<RectifierFamily> DataEntityQualifier { get; set; }
        public ICsvValue<PhysicalValue> DataEntityMinFullDisplay { get; set; }
        public ICsvValue<PhysicalValue> DataEntityMaxFullDisplay { get; set; }
        public ICsvValue<float> DataEntityValueMultiplier { get; set; }
        public ICsvValue<float> DataEntityValueOffset { get; set; }
        public ICsvValue<ByteOrder> DataEntityByteOrdering { get; set; }
        public ICsvValue<ModbusType> DataEntityDataType { get; set; }
        public ICsvValue<long> DataEntityAddress { get; set; }
        public ICsvValue<byte> DataEntityDestinationBitNumber { get; set; }
        public ICsvValue<ModbusMemorySpace> DataEntityMemorySpace { get; set; }
        public ICsvValue<bool> DataEntityMeasurementRangeScalingEnabled { get; set; }
        public ICsvValue<float> DataEntityMeasurementRangeScalingMin { get; set; }
        public ICsvValue<float> DataEntityMeasurementRangeScalingMax { get; set; }
        /// <summary>
        /// Alarm columns; the reader sets IsAlarmExisting when any of these five has a value on a
        /// valid line.
        /// </summary>
        public ICsvValue<bool> AlarmIsDisabled { get; set; }
        public ICsvValue<bool> AlarmIsEventGenerationDisabled { get; set; }
        public ICsvValue<Unit> AlarmUnit { get; set; }
        public ICsvValue<float[]> AlarmLimits { get; set; }
        public ICsvValue<SeverityLevel[]> AlarmSeverities { get; set; }
    }
}
