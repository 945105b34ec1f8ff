/*
 * Fills the series section of an Excel export for shaft centerline plots by overriding two hooks
 * of StaticPlotExcelReport. One hook adds five header cells to the report's series header row. The
 * other adds five matching columns to the series data table and writes one row for each shaft
 * centerline series. Headers and columns use the same resource strings in the same order, so a
 * change to one list must be mirrored in the other.
 */
using System.Data;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using DevExpress.XtraPrinting;


namespace ch.AlraBex.Lantaria.Client.Plot;

public class ShaftCenterlinePlotExcelReport : StaticPlotExcelReport
{
    public ShaftCenterlinePlotExcelReport(TimeDisplay.TimestampTimeZone timestampTimeZone)
        : base(timestampTimeZone)
    {
    }

    /// <summary>
    /// The cells must stay in the same order as the columns added in FillSeriesTable. Each cell has
    /// weight 1, so the five headers share the row width equally. Only the series cell sets its own
    /// alignment.
    /// </summary>
    protected override void InitializeSeriesHeaders(PlotModel plotModel, IEnumerable<Client.Series.IDataSeries> series)
    {
        XrTableRowSeriesHeader.Cells.Add(
            new()
            {
                Text = Properties.Resources.ExcelPlotExport_SeriesTable_SeriesColumnHeader,
                Weight = 1,
                CanGrow = false,
                TextAlignment = TextAlignment.MiddleCenter
            });
        XrTableRowSeriesHeader.Cells.Add(
            new()
            {
                Text = Properties.Resources.ExcelPlotExport_SeriesTable_PathColumnHeader,
                Weight = 1,
                CanGrow = false
            });
        XrTableRowSeriesHeader.Cells.Add(
            new()
            {
                Text = Properties.Resources.ExcelPlotExport_SeriesTable_LocationColumnHeader,
                Weight = 1,
                CanGrow = false
            });
        XrTableRowSeriesHeader.Cells.Add(
            new()
            {
                Text = Properties.Resources.ExcelPlotExport_SeriesTable_RotationDirectionColumnHeader,
                Weight = 1,
                CanGrow = false
            });
        XrTableRowSeriesHeader.Cells.Add(
            new()
            {
                Text = Properties.Resources.ExcelPlotExport_SeriesTable_MachineReferenceDirectionColumnHeader,
                Weight = 1,
                CanGrow = false

            });
    }

    /// <summary>
    /// Expects the series table to have none of these columns yet, because a DataTable rejects a
    /// second column with the same name.
    /// </summary>
    protected override void FillSeriesTable(PlotModel plotModel, Dictionary<int, Client.Series.IDataSeries> seriesByIndex)
    {
        DataSet.Series.Columns.Add(
            new DataColumn(
                Properties.Resources.ExcelPlotExport_SeriesTable_SeriesColumnHeader,
                typeof(int)));
        DataSet.Series.Columns.Add(
            new DataColumn(
                Properties.Resources.ExcelPlotExport_SeriesTable_PathColumnHeader,
                typeof(string)));
        DataSet.Series.Columns.Add(
            new DataColumn(
                Properties.Resources.ExcelPlotExport_SeriesTable_LocationColumnHeader,
                typeof(string)));
        DataSet.Series.Columns.Add(
            new DataColumn(
                Properties.Resources.ExcelPlotExport_SeriesTable_RotationDirectionColumnHeader,
                typeof(string)));
        DataSet.Series.Columns.Add(
            new DataColumn(
                Properties.Resources.ExcelPlotExport_SeriesTable_MachineReferenceDirectionColumnHeader,
                typeof(string)));

        // Rows are written in the dictionary's key order. Each key is stored in the first column,
        // so gaps in the indices stay visible in the export.
        foreach (int seriesIndex in seriesByIndex.Keys)
        {
            var series = seriesByIndex[seriesIndex];

            // The as-cast gives null both for a null entry and for a series of another type. The
            // check below only chooses which warning to log before the entry is skipped.
            var shaftCenterlineDataSeries = series as Client.Series.IShaftCenterlineSeries;
            if (shaftCenterlineDataSeries == null)
            {
                if (series == null)
                {
                    _logger.Warning(@"Expected ShaftCenterlineSeries, but series are null");
                }
                else
                {
                    _logger.Warning(@"Expected ShaftCenterlineSeries, but series is ""{0}"" ({1})", series.Name, series.GetType(), typeof(Client.Series.IShaftCenterlineSeries));
                }
                continue;
            }

            var rotationDirection = shaftCenterlineDataSeries.ShaftCenterlineSeriesConfiguration.RotationDirection.GetLocalizedString();
            var machineReferenceDirection = shaftCenterlineDataSeries.ShaftCenterlineSeriesConfiguration.MachineReferenceDirection;

            // Builds the Location column from the probe orientations, each written as key, colon
            // and the angle in the default convention. Every entry is followed by ", ", so the
            // text keeps a trailing separator. An empty orientation set gives an empty string.
            StringBuilder probeOrientationBuilder = new();
            foreach (var orientation in shaftCenterlineDataSeries.ShaftCenterlineSeriesConfiguration.ProbeOrientations)
            {
                probeOrientationBuilder.Append($"{orientation.Key}:{orientation.Value.ConvertTo(AngleConvention.DefaultConvention)}");
                probeOrientationBuilder.Append(@", ");
            }

            // The values must match the five columns by position. A null rotation or machine
            // reference direction is written as an empty cell.
            object[] data =
               {
                        seriesIndex,
                        plotModel.HierarchicalNameManager.GetNameWithFullPath(shaftCenterlineDataSeries.HierarchicalNamedNode),
                        probeOrientationBuilder.ToString(),
                        rotationDirection ?? string.Empty,
                        machineReferenceDirection ?? string.Empty
               };
            DataSet.Series.Rows.Add(data);
        }
    }

    /// <summary>
    /// A single static logger is shared by every instance of this report.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(@"SHAFT-CENTERLINE-PLOT-EXCEL-REPORT");
}
