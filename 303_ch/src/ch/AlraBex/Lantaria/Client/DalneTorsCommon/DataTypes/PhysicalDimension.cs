/*
 * Physical dimension choices, with Automatic first as the default zero value.
 */
namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.DataTypes
{
	public enum PhysicalDimension
	{
		Automatic,
		Amplitude,
		Frequency,
		Phase
	}
}
