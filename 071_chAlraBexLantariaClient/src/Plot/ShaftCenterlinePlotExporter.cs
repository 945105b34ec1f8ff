using System;
using System.Data;
using System.Linq;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class ShaftCenterlinePlotExporter : PlotSeriesDataExporter
    {
        public static readonly ShaftCenterlinePlotExporter Instance = new ShaftCenterlinePlotExporter();

        private ShaftCenterlinePlotExporter()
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

        private static ShaftCenterlinePlotExcelReport CreateReport(ISeriesControlUI plotSeriesControl, bool isDataInterpolationEnabled, TimestampTimeZone timestampTimeZone)
        {
            var plot = plotSeriesControl as ShaftCenterlinePlot ?? throw new ArgumentException("The series control is not a ShaftCenterlinePlot.", nameof(plotSeriesControl));
            var report = new ShaftCenterlinePlotExcelReport(timestampTimeZone);
            report.GenerateReport(plot.PlotViewModel.PlotModel, plot.SortedSeries.ToList(), isDataInterpolationEnabled, false, Enumerable.Empty<SeriesDimensionType>());
            return report;
        }
    }
}
