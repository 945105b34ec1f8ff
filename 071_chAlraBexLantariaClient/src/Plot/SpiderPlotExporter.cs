/*
 * Exports a spider plot to CSV and Excel reports. Both report entry points cast the control to a
 * spider plot and reject a null one. The CSV path turns the end of the global time range into a
 * timestamp. It then builds a table whose header rows are written before the data rows, through a
 * shared row counter. The footer and table bands reuse the single-data base logic.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
	using ch.AlraBex.Lantaria.Client.Plot.Properties;
	using ch.AlraBex.Lantaria.Client.Series;


	using System;
	using System.Data;
	using System.Linq;
	using System.Windows.Forms;

	using Point = System.Drawing.Point;

	public class SpiderPlotExporter : SingleDataPlotExporter<SpiderPlotExporter, SpiderPlot>
	{
		#region Protected Methods (4)

		protected override Band CreateFooterBand(SpiderPlot plot)
		{
			// The plot model is cast to SingleDataPlotModel so that the base overload for that
			// model builds the footer; a model of any other type makes the cast throw.
			return base.CreateFooterBand((SingleDataPlotModel)plot.PlotViewModel.PlotModel);
		}

		protected override DetailReportBand CreateTableBand(SpiderPlot plot)
		{
			return base.CreateTableBand(plot);
		}

		protected override DataTable GenerateCsvDataTable(SpiderPlot plot, DateTime? dateTime)
		{
			DataTable dtSeries = new DataTable();

			// Row counter shared by reference: GenerateCsvHeaders advances it past the header rows
			// and FillDataTable continues from that position, so these two calls must stay in this
			// order.
			var headerRow = 2;
			// A model that is not a SpiderPlotModel, or one without any series, yields an empty
			// table with no columns.
			if (plot.PlotViewModel.PlotModel is not SpiderPlotModel plotModel || plotModel.Series.Count <= 0)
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
			var plot = (SpiderPlot)plotSeriesControl;
			if (plot == null)
			{
				throw new NotSupportedException(Resources.Exception_10067);
			}

			DateTime? dateTime = null;
			var timeRange = plot.PlotViewModel.GlobalTimeRange;
			if (timeRange != null)
			{
				// The latest time of the global range, converted to the requested zone, stamps the
				// exported values; with no range the timestamp stays null.
				dateTime = Lantaria.TimeDisplay.TimestampTimeZoneReferenceManager.Instance.Convert(timeRange.Max, timestampTimeZone);
			}
	
			return GenerateCsvDataTable(plot, dateTime);
		}

		protected override XtraReport GenerateExcelReport(ISeriesControlUI plotSeriesControl, bool isDataInterpolationEnabled, Lantaria.TimeDisplay.TimestampTimeZone timestampTimeZone)
		{
			var tablePlot = (SpiderPlot)plotSeriesControl;
			if (tablePlot == null)
			{
				throw new NotSupportedException(Resources.Exception_10067);
			}

			return GenerateExcelReport(tablePlot, timestampTimeZone);
		}

		#endregion Protected Methods
	}
}
