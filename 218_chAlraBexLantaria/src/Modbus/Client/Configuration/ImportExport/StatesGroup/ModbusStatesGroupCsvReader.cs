/*
 * Reads a CSV file line by line for the Modbus states group import and exposes the typed values of
 * the current line. Read advances through the base reader, then fetches each of the nine columns
 * named by the definition, states group settings first and state entity fields after, and folds
 * every fetch into IsCurrentLineValid. When no line was read or any column failed, all values are
 * cleared, so callers must check IsCurrentLineValid before using CsvValues.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Csv;
using System;
using System.Collections.Generic;
using System.Text;

namespace ch.AlraBex.Lantaria.Modbus.Client.Configuration.ImportExport.StatesGroup
{
    /// <summary>
    /// Parses a csv file containing Modbus states groups, and their state entities.
    /// </summary>
    public class ModbusStatesGroupCsvReader : CsvWithDefinitionReader
    {
        /// <summary>
        /// Column definitions, shared with the importers through Definition and handed to the base
        /// reader by GetDefinition.
        /// </summary>
        private readonly ModbusStatesGroupCsvDefinition _definition;

        /// <summary>
        /// Gets the values parsed of the current line.
        /// </summary>
        /// <remarks>This instance should only be accessed between a call to Read() and its return value.</remarks>
        public ModbusStatesGroupCsvValues CsvValues { get; }

        public ModbusStatesGroupCsvDefinition Definition
        {
            get { return _definition; }
        }

        public ModbusStatesGroupCsvReader(string filePath, char separator, Encoding encoding)
            : base(filePath, separator, encoding)
        {
            _definition = new ModbusStatesGroupCsvDefinition();
            CsvValues = new ModbusStatesGroupCsvValues();
        }

        /// <returns> Whether or not the current line is valid. </returns>
        public override bool Read(ICollection<CsvResultInfo> results)
        {
            // The base result only says whether a line was read; the column fetches below can
            // still mark that line invalid.
            var result = base.Read(results);

            if (result)
            {
                CsvReadValue<string> stringValue;
                // The non-short-circuit &= still runs every later TryGetValue after a failure, so
                // each bad column on the line adds its own entry to results.
                IsCurrentLineValid &= base.TryGetValue(_definition.StatesGroupName.SystemName, out stringValue, results);
                CsvValues.StatesGroupName = stringValue;

                CsvReadValue<bool> boolValue;
                IsCurrentLineValid &= base.TryGetValue(_definition.StatesGroupIsDisable.SystemName, out boolValue, results);
                CsvValues.StatesGroupIsDisable = boolValue;

                CsvReadValue<TimeSpan> timeSpanValue;
                IsCurrentLineValid &= base.TryGetValue(_definition.StatesGroupPollingRate.SystemName, out timeSpanValue, results);
                CsvValues.StatesGroupPollingRate = timeSpanValue;

                // boolValue is reused; each TryGetValue call assigns it through its out parameter
                // before it is stored, so each property receives its own column's value.
                IsCurrentLineValid &= base.TryGetValue(_definition.StatesGroupRequestDataInBlock.SystemName, out boolValue, results);
                CsvValues.StatesGroupRequestDataInBlock = boolValue;

                IsCurrentLineValid &= base.TryGetValue(_definition.StateEntityName.SystemName, out stringValue, results);
                CsvValues.StateEntityName = stringValue;

                IsCurrentLineValid &= base.TryGetValue(_definition.StateEntityIsDisable.SystemName, out boolValue, results);
                CsvValues.StateEntityIsDisable = boolValue;

                CsvReadValue<ModbusMemorySpace> memorySpaceValue;
                IsCurrentLineValid &= base.TryGetValue(_definition.StateEntityMemorySpace.SystemName, out memorySpaceValue, results);
                CsvValues.StateEntityMemorySpace = memorySpaceValue;

                CsvReadValue<ushort> ushortValue;
                IsCurrentLineValid &= base.TryGetValue(_definition.StateEntityAddress.SystemName, out ushortValue, results);
                CsvValues.StateEntityAddress = ushortValue;

                CsvReadValue<byte> byteValue;
                IsCurrentLineValid &= base.TryGetValue(_definition.StateEntityBitIndex.SystemName, out byteValue, results);
                CsvValues.StateEntityBitIndex = byteValue;
            }

            // Clearing after an unread or invalid line stops values from a previous line from
            // being taken for the current one; the return value still reports only whether a line
            // was read.
            if (!result || !IsCurrentLineValid)
            {
                CsvValues.StatesGroupName = null;
                CsvValues.StatesGroupIsDisable = null;
                CsvValues.StatesGroupPollingRate = null;
                CsvValues.StatesGroupRequestDataInBlock = null;
                CsvValues.StateEntityName = null;
                CsvValues.StateEntityIsDisable = null;
                CsvValues.StateEntityMemorySpace = null;
                CsvValues.StateEntityAddress = null;
                CsvValues.StateEntityBitIndex = null;
            }

            return result;
        }

        /// <summary>
        /// Returns the same instance exposed by Definition, so the base column lookups and the
        /// importers' column names come from one definition.
        /// </summary>
        protected override CsvDefinition GetDefinition()
        {
            return _definition;
        }
    }
}
