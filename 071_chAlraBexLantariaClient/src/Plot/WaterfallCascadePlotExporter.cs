using System;
using System.Data;
using System.Linq;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class WaterfallCascadePlotExporter : PlotSeriesDataExporter
    {
        public static readonly WaterfallCascadePlotExporter Instance = new WaterfallCascadePlotExporter();

        private WaterfallCascadePlotExporter()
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

        private static WaterfallCascadePlotExcelReport CreateReport(ISeriesControlUI plotSeriesControl, bool isDataInterpolationEnabled, TimestampTimeZone timestampTimeZone)
        {
            var plot = plotSeriesControl as WaterfallCascadePlot ?? throw new ArgumentException("The series control is not a WaterfallCascadePlot.", nameof(plotSeriesControl));
            var report = new WaterfallCascadePlotExcelReport(timestampTimeZone);
            report.GenerateReport(plot.PlotViewModel.PlotModel, plot.SortedSeries.ToList(), isDataInterpolationEnabled, false, Enumerable.Empty<SeriesDimensionType>());
            return report;
        }
    }
}
