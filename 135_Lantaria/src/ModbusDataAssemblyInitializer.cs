/*
 * Registers, during assembly initialization, a factory that creates a ModbusDataCsvRowParser for
 * CSV packages tagged with the Modbus data repository content identifier.
 */
using ch.AlraBex.Lantaria.DataManagement.Hd;
using ch.AlraBex.Lantaria.DataRepository.Modbus;
using ch.AlraBex.Lantaria.Initialization;

internal class ModbusDataAssemblyInitializer : IAssemblyInitializer
{
	public void InitializeAssembly()
	{
		DataCsvTransferablePackageImporterFactory.RegisterCsvPackageImporter(ModbusDataRepositoryContentIdentifierProvider.ModbusDataDataRepositoryContentIdentifier, () => new ModbusDataCsvRowParser());
	}
}
