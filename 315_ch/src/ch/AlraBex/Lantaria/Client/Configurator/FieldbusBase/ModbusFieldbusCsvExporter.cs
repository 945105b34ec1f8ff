/*
 * Writes a Modbus server's data mappings to a CSV file through a processing-block CSV writer,
 * which the constructor opens using the current culture's list separator. Run first sets the
 * header values (version, local time, configuration revision, machine name) and writes the header
 * comments and column line. It then reuses the single CsvValues object for every mapping,
 * assigning each row field it sets in the loop on every pass and then calling Write. Dispose
 * releases the writer and the file it holds.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase
{
    using System;
    using System.Globalization;
    using System.Text;

    using ch.AlraBex.Lantaria.Common;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.Modbus;

    using ch.AlraBex.Lantaria.Csv;

    /// <summary>
    /// Export Configuration as Modbus CSV file.
    /// </summary>
    public class ModbusFieldbusCsvExporter : IDisposable
    {
        /// <summary>
        /// Fixed text placed in the processing block column of every data row.
        /// </summary>
        private const string PROCESSING_BLOCK_NAME = "Processing Block";
        private readonly ModbusProcessingBlockCsvWriter _writer;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModbusFieldbusCsvExporter" /> class.
        /// </summary>
        /// <param name="filePath">The complete path to the CSV file.</param>
        /// <param name="encoding">The encoding to use for the file.</param>
        public ModbusFieldbusCsvExporter(string filePath, Encoding encoding = null)
        {
            // The separator depends on the machine's culture settings, so the same configuration
            // can export as comma-separated on one machine and semicolon-separated on another; a
            // null encoding is passed on unchanged to the writer.
            _writer =
                new ModbusProcessingBlockCsvWriter(
                    filePath,
                    CultureInfo.CurrentCulture.TextInfo.ListSeparator,
                    encoding);
        }


        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            _writer?.Dispose();
        }

        /// <summary>
        /// Runs the CSV writing of config set.
        /// </summary>
        /// <param name="modbusServerAdapter">The modbus server adapter.</param>
        public void Run(IModbusServerAdapter modbusServerAdapter)
        {
            // Header values must be set before WriteHeaderComments, which writes them; the date is
            // local time, not UTC.
            _writer.CsvValues.HeaderVersion = new CsvWriteValue<string>(LantariaEnvironment.Instance.InformationalVersion);
            _writer.CsvValues.HeaderDate = new CsvWriteValue<DateTime>(DateTime.Now);
            _writer.CsvValues.HeaderRevision = new CsvWriteValue<int>(modbusServerAdapter.ConfigurationRevision);
            _writer.CsvValues.HeaderComputer = new CsvWriteValue<string>(Environment.MachineName);            

            // The header comments and the column header line are written once, ahead of every data
            // row.
            _writer.WriteHeaderComments();
            _writer.WriteHeaderLine();

            foreach (var dataRange in modbusServerAdapter.DataMappings)
            {
                _writer.CsvValues.ProcessingBlockName = new CsvWriteValue<string>(PROCESSING_BLOCK_NAME);
                _writer.CsvValues.DataEntityName = new CsvWriteValue<string>(dataRange.ConfigurationNodeName);

                // Bit mappings get null for physical quantity and unit, while every other data
                // type carries both.
                _writer.CsvValues.DataEntityPhysicalQuantity = dataRange.DataType != DigitalDataType.Bit
                                                                   ? new
                                                                         CsvWriteValue
                                                                         <PhysicalQuantity>(
                                                                         dataRange.PhysicalQuantity)
                                                                   : null;

                _writer.CsvValues.DataEntityUnit = dataRange.DataType != DigitalDataType.Bit
                                                       ? new CsvWriteValue<Unit>(dataRange.Unit)
                                                       : null;

                _writer.CsvValues.DataEntityQualifier = dataRange.Rectifier != null
                                                            ? new
                                                                  CsvWriteValue<RectifierFamily>(
                                                                  dataRange.Rectifier.Family)
                                                            : null;

                // The null check comes first, so GetValueOrDefault here returns the real factor
                // rather than a default zero.
                _writer.CsvValues.DataEntityValueMultiplier = dataRange.DecodeFactor != null
                                                                  ? new
                                                                        CsvWriteValue<float>(
                                                                        dataRange.DecodeFactor.GetValueOrDefault())
                                                                  : null;

                _writer.CsvValues.DataEntityValueOffset = dataRange.DecodeOffset != null
                                                              ? new
                                                                    CsvWriteValue<float>(
                                                                    dataRange.DecodeOffset.GetValueOrDefault())
                                                              : null;

                // The written address is shifted by the address base type's modifier; with a
                // modifier of 1, an internal address of 101 is written as 100.
                _writer.CsvValues.DataEntityAddress =
                    new CsvWriteValue<long>(
                        dataRange.Address
                        - modbusServerAdapter.FieldbusAddressBaseType.ToAddressModifier());

                // Only bit mappings get a destination bit number, shifted by the same modifier as
                // the address and cast to byte; every other data type gets null.
                _writer.CsvValues.DataEntityDestinationBitNumber =
                    dataRange.DataType == DigitalDataType.Bit ?
                        new
                            CsvWriteValue<byte>(
                            (byte)
                            (dataRange.DestinationBitNumber
                             - modbusServerAdapter.FieldbusAddressBaseType.ToAddressModifier())) : null;

                _writer.CsvValues.DataEntityMemorySpace = new
                    CsvWriteValue<ModbusMemorySpace>(dataRange.MemorySpace);

                _writer.CsvValues.DataEntityByteOrdering = new
                    CsvWriteValue<ByteOrder>(dataRange.ByteOrder);

                // The mapping's own data type is written as its corresponding Modbus type rather
                // than as-is.
                _writer.CsvValues.DataEntityDataType = new
                    CsvWriteValue<ModbusType>(dataRange.DataType.GetCorrespondingModbusType());


                // Reset the full display values
                _writer.CsvValues.DataEntityMinFullDisplay = null;
                // Clearing both values is required because CsvValues persists between rows, so a
                // non-scalar mapping would otherwise inherit the previous row's display range.
                _writer.CsvValues.DataEntityMaxFullDisplay = null;

                // update the values if we have a scalar part otherwise keep them empty
                if (dataRange.FieldbusMappableItem is IScalarIFieldbusMappableItem scalar && scalar.ScalarComponent != null)
                {
                    // Each bound is set independently, so a row can carry a minimum without a
                    // maximum, or the reverse.
                    if (scalar.ScalarComponent.MinFullDisplayValue != null)
                    {
                        _writer.CsvValues.DataEntityMinFullDisplay = new
                            CsvWriteValue<PhysicalValue>(scalar.ScalarComponent.MinFullDisplayValue);
                    }

                    if (scalar.ScalarComponent.MaxFullDisplayValue != null)
                    {
                        _writer.CsvValues.DataEntityMaxFullDisplay = new
                            CsvWriteValue<PhysicalValue>(scalar.ScalarComponent.MaxFullDisplayValue);
                    }
                }

                // The scaling flag follows only the presence of a decode factor; a mapping with an
                // offset but no factor is written as false.
                _writer.CsvValues.DataEntityMeasurementRangeScalingEnabled = dataRange.DecodeFactor != null
                                                                 ? new
                                                                 CsvWriteValue<bool>(
                                                                    true)
                                                                 : new
                                                                 CsvWriteValue<bool>(
                                                                  false);

                // Scaling minimum and maximum are cleared for every row, so they are never carried
                // over from an earlier row.
                _writer.CsvValues.DataEntityMeasurementRangeScalingMin = null;
                _writer.CsvValues.DataEntityMeasurementRangeScalingMax = null;

                // Emits one data row from the values currently held in CsvValues.
                _writer.Write();
            }
        }
    }
}
