using System;
using System.Data;
using System.Linq;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class CorrelationPlotExporter : PlotSeriesDataExporter
    {
        public static readonly CorrelationPlotExporter Instance = new CorrelationPlotExporter();

        private CorrelationPlotExporter()
        {
        }

        protected override DataTable GenerateCsvReport(ISeriesControlUI plotSeriesControl, bool isDataInterpolationEnabled, TimestampTimeZone timestampTimeZone)
        {
            return CreateReport(plotSeriesControl, isDataInterpolationEnabled, timestampTimeZone).DataTable;
        }

        protected override XtraReport GenerateExcelReport(ISeriesControlUI plotSeriesControl, bool isDataInterpolationEnabled, TimestampTimeZone timestampTimeZone)
        {
            return CreateReport(plotSeriesControl, isDataInterpolationEnabled, timestampTimeZone);
        }

        private static StaticPlotExcelReport CreateReport(ISeriesControlUI plotSeriesControl, bool isDataInterpolationEnabled, TimestampTimeZone timestampTimeZone)
        {
            var plot = plotSeriesControl as CorrelationPlot ?? throw new ArgumentException("The series control is not a CorrelationPlot.", nameof(plotSeriesControl));
            var report = new StaticPlotExcelReport(timestampTimeZone);
            report.GenerateReport(plot.PlotViewModel.PlotModel, plot.SortedSeries.ToList(), isDataInterpolationEnabled, false, Enumerable.Empty<SeriesDimensionType>());
            return report;
        }
    }
}
