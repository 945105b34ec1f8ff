namespace ch.AlraBex.Domain.MachineSetup
{
	public class DefaultSensorOkCheckConfiguration : SensorOkCheckConfiguration
	{
	}
}
