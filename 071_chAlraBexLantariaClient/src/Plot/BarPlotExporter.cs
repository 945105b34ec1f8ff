namespace ch.AlraBex.Lantaria.Client.Plot
{
	using ch.AlraBex.Lantaria.Client.Plot.Properties;
	using ch.AlraBex.Lantaria.Client.Series;


	using System;
	using System.Data;
	using System.Linq;
	using System.Windows.Forms;

	using Point = System.Drawing.Point;

	public class BarPlotExporter : SingleDataPlotExporter<BarPlotExporter, BarPlot>
	{
		protected override Band CreateFooterBand(BarPlot plot)
		{
			return base.CreateFooterBand((SingleDataPlotModel)plot.PlotViewModel.PlotModel);
		}

		protected override DetailReportBand CreateTableBand(BarPlot plot)
		{
			return base.CreateTableBand(plot);
		}

		protected override DataTable GenerateCsvDataTable(BarPlot plot, DateTime? dateTime)
		{
			DataTable dtSeries = new DataTable();

			var headerRow = 2;
			if (plot.PlotViewModel.PlotModel is not BarPlotModel plotModel || plotModel.Series.Count <= 0)
			{
				return dtSeries;
			}

			var isCompensated = plotModel.ApplySlowRollCompensation;
			var withPhase = plotModel.PhaseVisible;
			var withFrequency = plotModel.FrequencyVisible;

			GenerateCsvHeaders(dtSeries, isCompensated, withPhase, withFrequency, ref headerRow);

			FillDataTable(dtSeries, isCompensated, withPhase, withFrequency, ref headerRow, plot.SortedSeries.OfType<ISeries1Index>(), plot, plotModel, dateTime);

			return dtSeries;
		}

		protected override DataTable GenerateCsvReport(ISeriesControlUI plotSeriesControl, bool isDataInterpolationEnabled, Lantaria.TimeDisplay.TimestampTimeZone timestampTimeZone)
		{
			var plot = (BarPlot)plotSeriesControl;
			if (plot == null)
			{
				throw new NotSupportedException(Resources.Exception_10067);
			}

			DateTime? dateTime = null;
			var timeRange = plot.PlotViewModel.GlobalTimeRange;
			if (timeRange != null)
			{
				dateTime = Lantaria.TimeDisplay.TimestampTimeZoneReferenceManager.Instance.Convert(timeRange.Max, timestampTimeZone);
			}
	
			return GenerateCsvDataTable(plot, dateTime);
		}

		protected override XtraReport GenerateExcelReport(ISeriesControlUI plotSeriesControl, bool isDataInterpolationEnabled, Lantaria.TimeDisplay.TimestampTimeZone timestampTimeZone)
		{
			var barPlot = (BarPlot)plotSeriesControl;
			if (barPlot == null)
			{
				throw new NotSupportedException(Resources.Exception_10067);
			}

			return GenerateExcelReport(barPlot, timestampTimeZone);
		}
	}
}
