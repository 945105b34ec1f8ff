namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public partial class Mpc4g2AmplitudeFixedLimitsAlarm
{
	public void Update(PhysicalQuantity physicalQuantity)
	{
		if (physicalQuantity?.DefaultUnit != null)
		{
			FixedLimitsAlarmsLimitsUnit = physicalQuantity.DefaultUnit;
		}
	}
}
