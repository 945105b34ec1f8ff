using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
	public interface IDmsPhysicalValueConstantEntityFieldbusRegister : IDmsPhysicalValueConstantEntityCommunicationInterfaceRegister, IDmsFloatFieldbusRegister
	{
	}
}
