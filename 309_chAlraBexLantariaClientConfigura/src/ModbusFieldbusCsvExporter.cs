/*
 * Writes a Modbus server's fieldbus mappings to a CSV file, one row per mapping, through a
 * processing-block CSV writer. Run fills the header values and writes the header comments and
 * column line. For each mapping it then fills the writer's shared CsvValues and writes a row.
 * Because CsvValues persists between rows, each row field is assigned on every pass, with null for
 * columns that do not apply. Dispose releases the writer.
 */
using ch.AlraBex.Lantaria.Csv;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using System;
using System.Globalization;
using System.Text;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public class ModbusFieldbusCsvExporter : IDisposable
    {
        private const string PROCESSING_BLOCK_NAME = "Processing Block";
        private readonly ModbusProcessingBlockCsvWriter _writer;

        public ModbusFieldbusCsvExporter(string filePath, Encoding encoding = null)
        {
            // The field separator follows the current culture's list separator, so the same export
            // uses commas on some systems and semicolons on others.
            _writer = new ModbusProcessingBlockCsvWriter(filePath, CultureInfo.CurrentCulture.TextInfo.ListSeparator, encoding);
        }
        public void Dispose()
        {
            _writer?.Dispose();
        }
        public void Run(IModbusServerAdapter modbusServerAdapter)
        {
            // Header values must be set before WriteHeaderComments, which emits them.
            _writer.CsvValues.HeaderVersion = new CsvWriteValue<string>(LantariaEnvironment.Instance.InformationalVersion);
            _writer.CsvValues.HeaderDate = new CsvWriteValue<DateTime>(DateTime.Now);
            _writer.CsvValues.HeaderRevision = new CsvWriteValue<int>(modbusServerAdapter.ConfigurationRevision);
            _writer.CsvValues.HeaderComputer = new CsvWriteValue<string>(Environment.MachineName);

            _writer.WriteHeaderComments();
            _writer.WriteHeaderLine();

            // The foreach casts each mapping to IFieldbusMappingAdapter.
            foreach (IFieldbusMappingAdapter dataEntity in modbusServerAdapter.DataMappings)
            {

                _writer.CsvValues.ProcessingBlockName = new CsvWriteValue<string>(PROCESSING_BLOCK_NAME);
                _writer.CsvValues.DataEntityName = new CsvWriteValue<string>(dataEntity.ConfigurationNodeName);
                // DigitalMask16 entries are bit masks with no physical quantity or unit, so those
                // columns stay empty; such entries fill the destination bit column below instead.
                _writer.CsvValues.DataEntityPhysicalQuantity = dataEntity.DataType != DigitalDataType.DigitalMask16 ? new CsvWriteValue<PhysicalQuantity>(dataEntity.PhysicalQuantity) : null;
                _writer.CsvValues.DataEntityUnit = dataEntity.DataType != DigitalDataType.DigitalMask16 ? new CsvWriteValue<Unit>(dataEntity.Unit) : null;
                _writer.CsvValues.DataEntityQualifier = dataEntity.Rectifier != null ? new CsvWriteValue<RectifierFamily>(dataEntity.Rectifier.Family) : null;
                _writer.CsvValues.DataEntityValueMultiplier = dataEntity.DecodeFactor != null ? new CsvWriteValue<float>(dataEntity.DecodeFactor.Value) : null;
                _writer.CsvValues.DataEntityValueOffset = dataEntity.DecodeOffset != null ? new CsvWriteValue<float>(dataEntity.DecodeOffset.Value) : null;
                // Address adds the base-type modifier, so subtracting it again writes the raw
                // stored address. With a modifier of 1, an address shown as 1 exports as 0.
                _writer.CsvValues.DataEntityAddress = new CsvWriteValue<long>((long)dataEntity.Address - modbusServerAdapter.FieldbusAddressBaseType.ToAddressModifier());
                _writer.CsvValues.DataEntityDestinationBitNumber = dataEntity.DataType == DigitalDataType.DigitalMask16 ? new CsvWriteValue<byte>((byte)(dataEntity.DestinationBitNumber - modbusServerAdapter.FieldbusAddressBaseType.ToAddressModifier())) : null;
                _writer.CsvValues.DataEntityMemorySpace = new CsvWriteValue<ModbusMemorySpace>(dataEntity.MemorySpace);
                _writer.CsvValues.DataEntityByteOrdering = new CsvWriteValue<ByteOrder>(dataEntity.ByteOrder);
                _writer.CsvValues.DataEntityDataType = new CsvWriteValue<ModbusType>(dataEntity.DataType.GetCorrespondingModbusType());
                // Cleared before the scalar check so a previous row's display range does not carry
                // over to an item without one.
                _writer.CsvValues.DataEntityMinFullDisplay = null;
                _writer.CsvValues.DataEntityMaxFullDisplay = null;
                if (dataEntity.CommunicationInterfaceMappableItem is IScalarCommunicationInterfaceMappableItem mappableScalarComponent
                    && mappableScalarComponent.ScalarComponent != null)
                {
                    if (mappableScalarComponent.ScalarComponent.MinFullDisplayValue != null)
                    {
                        _writer.CsvValues.DataEntityMinFullDisplay = new CsvWriteValue<PhysicalValue>(mappableScalarComponent.ScalarComponent.MinFullDisplayValue);
                    }
                    if (mappableScalarComponent.ScalarComponent.MaxFullDisplayValue != null)
                    {
                        _writer.CsvValues.DataEntityMaxFullDisplay = new CsvWriteValue<PhysicalValue>(mappableScalarComponent.ScalarComponent.MaxFullDisplayValue);
                    }
                }
                // Scaling is flagged on exactly when a decode factor exists; the scaling min and
                // max columns are always left empty.
                _writer.CsvValues.DataEntityMeasurementRangeScalingEnabled = dataEntity.DecodeFactor != null ? new CsvWriteValue<bool>(true) : new CsvWriteValue<bool>(false);
                _writer.CsvValues.DataEntityMeasurementRangeScalingMin = null;
                _writer.CsvValues.DataEntityMeasurementRangeScalingMax = null;
                _writer.Write();
            }
        }
    }
}
