/*
 * Value indicator display: plain, mini bar graph, or bar graph together with the value.
 */
namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.ValueIndicator
{
	public enum MimicValueIndicatorMode
	{
		Simple,
		MiniBarGraph,
		MiniBarGraphAndValue
	}
}
