namespace ch.AlraBex.Lantaria.Client.Plot;

public enum TypeSortIndex
{
	BodePlot = 20,
	CorrelationPlot = 30,
	BarPlot = 30,
	CorbitPlot = 40,
	LongWaveformPlot = 50
}
