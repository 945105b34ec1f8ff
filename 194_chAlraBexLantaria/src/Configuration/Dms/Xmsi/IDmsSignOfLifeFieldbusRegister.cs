namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
	public interface IDmsSignOfLifeFieldbusRegister : IDmsIntegerFieldbusRegister
	{
	}
}
