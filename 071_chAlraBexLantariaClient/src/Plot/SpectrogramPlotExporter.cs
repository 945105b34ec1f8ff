using System;
using System.Data;
using System.Linq;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class SpectrogramPlotExporter : PlotSeriesDataExporter
    {
        public static readonly SpectrogramPlotExporter Instance = new SpectrogramPlotExporter();

        private SpectrogramPlotExporter()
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

        private static SpectrumPlotExcelReport CreateReport(ISeriesControlUI plotSeriesControl, bool isDataInterpolationEnabled, TimestampTimeZone timestampTimeZone)
        {
            var plot = plotSeriesControl as SpectrogramPlot ?? throw new ArgumentException("The series control is not a SpectrogramPlot.", nameof(plotSeriesControl));
            var report = new SpectrumPlotExcelReport(timestampTimeZone);
            report.GenerateReport(plot.PlotViewModel.PlotModel, plot.SortedSeries.ToList(), isDataInterpolationEnabled, false, Enumerable.Empty<SeriesDimensionType>());
            return report;
        }
    }
}
