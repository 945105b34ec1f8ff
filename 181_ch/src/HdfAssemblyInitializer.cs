/*
 * Registers the assembly's serialization subtypes through ProtoSerializationRegister during
 * assembly initialization.
 */
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using ch.AlraBex.Lantaria.Initialization;

internal class HdfAssemblyInitializer : ch.AlraBex.Lantaria.Initialization.IAssemblyInitializer
{
	public void InitializeAssembly()
	{
		ProtoSerializationRegister.RegisterSubTypes();
	}
}
