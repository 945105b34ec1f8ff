/*
 * Unit paired with integer values in update-rate and timeout settings.
 */
namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Properties
{
	public enum MimicTimeUnit
	{
		Millisecond,
		Second,
		Minute,
		Hour,
		Days
	}
}
