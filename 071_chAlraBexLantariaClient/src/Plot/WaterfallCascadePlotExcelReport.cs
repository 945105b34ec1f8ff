/*
 * Exports waterfall and cascade plots with the spectrum report layout and changes only how series
 * are named. When a series is the spectrum adapter, the name comes from the waterfall series it
 * wraps.
 */
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.Series.Adapter;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Plot;

public class WaterfallCascadePlotExcelReport : SpectrumPlotExcelReport
{
	public WaterfallCascadePlotExcelReport(TimestampTimeZone timestampTimeZone)
		: base(timestampTimeZone)
	{
	}

	protected override string GetSerieFullName(PlotModel plotModel, ISeries series)
	{
		WaterfallCascadeToSpectrumSeriesAdapter waterfallCascadeToSpectrumSeriesAdapter = series as WaterfallCascadeToSpectrumSeriesAdapter;
		PlotModel plotModel2 = plotModel;
		ISeries namedSeries;
		if (waterfallCascadeToSpectrumSeriesAdapter == null)
		{
			namedSeries = series;
		}
		else
		{
			namedSeries = waterfallCascadeToSpectrumSeriesAdapter.InternalWaterfallSeries;
		}
		return base.GetSerieFullName(plotModel2, namedSeries);
	}
}
