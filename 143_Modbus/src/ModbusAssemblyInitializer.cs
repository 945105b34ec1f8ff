/*
 * Registers the Modbus CSV reducer factory with the shared reducer provider when the assembly is
 * initialized, so later reductions can find it.
 */
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common.DataReduction;
using ch.AlraBex.Lantaria.DataManagement.Common.Extensions;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Modbus;
using ch.AlraBex.Lantaria.Initialization;

internal class ModbusAssemblyInitializer : IAssemblyInitializer
{
	public void InitializeAssembly()
	{
		// Registers the single shared instance, since the factory's constructor is private.
		CsvTransferablePackageReducerProvider.RegisterCsvTransferablePackageReducerFactory(ModbusCsvTransferablePackageReducerFactory.Instance);
	}
}
