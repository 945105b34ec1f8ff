/*
 * Registers the Modbus data table with the database layer when the assembly is initialized. It is
 * registered once under a localized display name tied to the Modbus package id, and once as a
 * CSV-transferable package paired with the shared column map.
 */
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Modbus;
using ch.AlraBex.Lantaria.Initialization;

namespace ch.AlraBex.Lantaria.DataManagement.Database.Modbus
{
	/// <summary>
	/// Assembly initializer class for the assembly Lantaria.DataManagement.Database.Modbus.
	/// </summary>
	internal class AssemblyInitializer : IAssemblyInitializer
	{
		#region IAssemblyInitializer Members

		/// <summary>
		/// <see cref="IAssemblyInitializer.InitializeAssembly"/>
		/// </summary>
		public void InitializeAssembly()
		{
			DatabaseLocalizedTableNameProvider.RegisterTableName(ModbusDataTableDefinition.Instance, DataManagement.Modbus.Properties.Resources.DataType_ModbusData,
				ModbusDataTableDefinition.Instance.DataType, ModbusGlobalProvider.PackageId);

            // The identifier, the table definition and the map's singleton are passed together, so
            // this package identifier is linked to both the table and its selected column list.
            CsvTransferablePackageIdentifierProvider.RegisterCsvTransferablePackageIdentifier(DataManagement.Modbus.ModbusCsvTransferablePackageIdentifierProvider.ModbusDAtaCsvTransferablePackageIdentifier,
				ModbusDataTableDefinition.Instance, ModbusCsvTransferablePackageDefinitionDatabaseMap.Instance);
		}

		#endregion
	}
}
