/*
 * Registers the Modbus data content identifier with the repository's identifier provider during
 * assembly initialization. It binds that identifier to the Modbus table definition, its data type
 * and a CSV-transferable database map.
 */
using ch.AlraBex.Lantaria.DataManagement.Database;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Database.Modbus;
using ch.AlraBex.Lantaria.DataRepository.Modbus;
using ch.AlraBex.Lantaria.Initialization;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
    internal class ModbusDataDataManagementInitializer : IAssemblyInitializer
    {
        /// <inheritdoc />
        public void InitializeAssembly()
        {
            // The arguments run in this order: identifier, data type, table definition, database
            // map.
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(
                ModbusDataRepositoryContentIdentifierProvider.ModbusDataDataRepositoryContentIdentifier,
                ModbusDataTableDefinition.Instance.DataType,
                ModbusDataTableDefinition.Instance,
                Modbus.ModbusCsvTransferablePackageDefinitionDatabaseMap.Instance);
        }
    }
}
