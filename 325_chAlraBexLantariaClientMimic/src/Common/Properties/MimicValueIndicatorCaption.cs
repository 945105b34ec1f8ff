/*
 * Caption source for value indicators: three automatic variants or manual.
 */
namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Properties
{
	public enum MimicValueIndicatorCaption
	{
		AutomaticChannelAndVariable,
		AutomaticVariable,
		Manual,
		AutomaticPointAndVariable
	}
}
