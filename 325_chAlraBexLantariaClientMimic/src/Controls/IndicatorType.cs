namespace ch.AlraBex.Lantaria.Client.Mimic.Controls
{
	/// <summary>
	/// How a value is drawn.
	/// </summary>
	public enum IndicatorType
	{
		PieChart,
		BarGraph,
		Digital
	}
}
