/*
 * Writes Modbus states groups to a CSV file through ModbusStatesGroupCsvWriter, separating fields
 * with the current culture's list separator. Run first fills the header values from the project
 * information, writes the header comments, then writes the column header line. After that it
 * writes one row per boolean state entity. Group values are set on the shared CsvValues once per
 * group and stay there while that group's entity rows are written, so every row repeats its
 * group's columns. Dispose releases the writer.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Csv;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ch.AlraBex.Lantaria.Modbus.Client.Configuration.ImportExport.StatesGroup {
    public class ModbusStatesGroupCsvExporter : IDisposable {
        private readonly ModbusStatesGroupCsvWriter _writer;
        public ModbusStatesGroupCsvExporter(string filePath, Encoding encoding = null) {
            // The separator follows CultureInfo.CurrentCulture, so a machine whose list separator
            // is a semicolon writes semicolon-separated fields.
            _writer = new ModbusStatesGroupCsvWriter(filePath, CultureInfo.CurrentCulture.TextInfo.ListSeparator, encoding);
        }

        public void Dispose() {
            _writer?.Dispose();
        }
        public void Run(ConfigurationProjectInformation projectInformation, IEnumerable<ch.AlraBex.Lantaria.Configuration.Modbus.ModbusStatesGroup> statesGroups) {
            _writer.CsvValues.HeaderVersion = new CsvWriteValue<string>(projectInformation.Version);
            _writer.CsvValues.HeaderDate = new CsvWriteValue<DateTime>(projectInformation.CurrentDate);
            _writer.CsvValues.HeaderRevision = new CsvWriteValue<int>(projectInformation.ConfigurationRevision);
            _writer.CsvValues.HeaderComputer = new CsvWriteValue<string>(projectInformation.Computer);
            // Header comments go out before the column header line, and both come before any data
            // row.
            _writer.WriteHeaderComments();
            _writer.WriteHeaderLine();
            foreach (var statesGroup in statesGroups) {
                _writer.CsvValues.StatesGroupName = new CsvWriteValue<string>(statesGroup.Name);
                _writer.CsvValues.StatesGroupIsDisable = new CsvWriteValue<bool>(statesGroup.IsDisabled);
                _writer.CsvValues.StatesGroupPollingRate = new CsvWriteValue<System.TimeSpan>(statesGroup.PollingRate);
                _writer.CsvValues.StatesGroupRequestDataInBlock = new CsvWriteValue<bool>(statesGroup.RequestDataInBlock);
                // Only ModbusBooleanStateEntity items are written and other entity types are
                // skipped. A group with no such entity produces no row at all.
                foreach (var modbusStateEntity in statesGroup.ModbusStateEntities.OfType<ch.AlraBex.Lantaria.Configuration.Modbus.ModbusBooleanStateEntity>()) {
                    _writer.CsvValues.StateEntityName = new CsvWriteValue<string>(modbusStateEntity.Name);
                    _writer.CsvValues.StateEntityIsDisable = new CsvWriteValue<bool>(modbusStateEntity.IsDisabled);
                    _writer.CsvValues.StateEntityMemorySpace = new CsvWriteValue<ModbusMemorySpace>(modbusStateEntity.MemorySpace);
                    _writer.CsvValues.StateEntityAddress = new CsvWriteValue<ushort>(modbusStateEntity.Address);
                    _writer.CsvValues.StateEntityBitIndex = new CsvWriteValue<byte>(modbusStateEntity.BitIndex);
                    // Write emits one row from the current CsvValues. The group columns still hold
                    // the values set for the enclosing group.
                    _writer.Write();
                }
            }
        }
    }
}
