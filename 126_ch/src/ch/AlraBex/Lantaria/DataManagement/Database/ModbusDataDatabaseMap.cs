/*
 * Provides one shared database map for Modbus data records. It pairs the Modbus table definition
 * with an ordered list of field names to select. The private constructor builds that list once,
 * when the static instance is created.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Modbus;
using ch.AlraBex.Lantaria.DataRepository.Modbus;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
    /// <summary>
    /// ModbusData Database Map
    /// </summary>
    internal sealed class ModbusDataDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
    {
        private static readonly ModbusDataDatabaseMap m_instance = new ModbusDataDatabaseMap();

        private readonly IEnumerable<string> m_selectFields;

        public static ModbusDataDatabaseMap Instance => m_instance;

        /// <inheritdoc />
        protected override ITableDefinition TableDefinition => ModbusDataTableDefinition.Instance;

        /// <inheritdoc />
        public override IEnumerable<string> SelectFields => m_selectFields;

        private ModbusDataDatabaseMap()
        {
            // The integer keys fix the column order, because SortedList enumerates by ascending
            // key. SelectFields therefore yields Id, ModbusKey, Value, PackageDateTime,
            // ValueDateTime.
            SortedList<int, string> map = new SortedList<int, string>
            {
                { 0, nameof(ModbusData.Id)},
                { 1, nameof(ModbusData.ModbusKey)},
                { 2, nameof(ModbusData.Value)},
                { 3, nameof(ModbusData.PackageDateTime)},
                { 4, nameof(ModbusData.ValueDateTime)},
            };

            // Values is a view over the local sorted list rather than a copy. No other code holds
            // the list, so the order stays fixed.
            m_selectFields = map.Values;
        }
    }
}
