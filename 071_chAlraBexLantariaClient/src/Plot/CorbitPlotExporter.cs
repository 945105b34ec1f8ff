using System;
using System.Data;
using System.Linq;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class CorbitPlotExporter : PlotSeriesDataExporter
    {
        public static readonly CorbitPlotExporter Instance = new CorbitPlotExporter();

        private CorbitPlotExporter()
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

        private static OrbitPlotExcelReport CreateReport(ISeriesControlUI plotSeriesControl, bool isDataInterpolationEnabled, TimestampTimeZone timestampTimeZone)
        {
            var plot = plotSeriesControl as CorbitPlot ?? throw new ArgumentException("The series control is not a CorbitPlot.", nameof(plotSeriesControl));
            var report = new OrbitPlotExcelReport(timestampTimeZone);
            report.GenerateReport(plot.PlotViewModel.PlotModel, plot.SortedSeries.ToList(), isDataInterpolationEnabled, false, Enumerable.Empty<SeriesDimensionType>());
            return report;
        }
    }
}
