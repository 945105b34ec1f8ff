/*
 * Two-value switch choosing between automatic and manual behaviour for a setting.
 */
namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Properties
{
	public enum MimicAutomaticManual
	{
		Automatic,
		Manual
	}
}
