/*
 * Lays out a trend chart and a shaft centerline chart side by side in one grid cell of the chart
 * page, with sizes and positions given as percentages of the page. AdjustToPageLayout first checks
 * that the group holds exactly these two charts. It then works out the cell from the page layout
 * and the group's Row and Column. The visible trend chart takes the left half, and the shaft
 * centerline chart takes the right half, or the whole cell if the trend is hidden.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.Client.Plot.Winform.Lightning;

internal class GapChartsLayout : LayoutChartGroup
{
    /// <summary>
    /// Relative margin values; INNER_MARGIN becomes the right-hand chart's first margin value when
    /// both charts share the cell.
    /// </summary>
    private const float OUTER_MARGIN = 2;
    private const float INNER_MARGIN = 0.75f;

    public GapChartsLayout(AxisSystemGroup axisSystemGroup)
        : base(axisSystemGroup)
    {
    }

    protected override void AdjustToPageLayout()
    {
        // The finally releases this lock on every early return and on the exception below.
        Lock.EnterReadLock();

        try
        {
            if (ChartPageLayout == null) return;

            // Counts every chart, hidden ones included, so hiding one chart still passes the
            // check; any other mix of charts throws.
            if (Charts.Count() != 2 || Charts.OfType<TrendChart>().Count() != 1 ||
                Charts.OfType<ShaftCenterlineChart>().Count() != 1)
            {
                throw new NotSupportedException(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.UnsupportedChartConfiguration + Environment.NewLine + "ChartPageLayout GapChartsLayout");
            }

            var visibleCharts = Charts.Where(c => c.Visible).ToArray();
            // With both charts hidden, neither chart's geometry is touched.
            if (!visibleCharts.Any()) return;

            var width = 100.0f / ChartPageLayout.ColumnCount;
            // Example: 2 columns and 2 pages of 3 rows give a cell 50 wide and 16.67 high; Row 4,
            // Column 1 puts its top at 66.67 and its left at 50.
            var height = 100.0f / (ChartPageLayout.PageCount * ChartPageLayout.RowsPerPage);

            float topLocation = Row * height;

            var trendChart = visibleCharts.OfType<TrendChart>().SingleOrDefault();
            var shaftCenterlineChart = visibleCharts.OfType<ShaftCenterlineChart>().SingleOrDefault();

            var hasTrendChart = trendChart != null;
            if (hasTrendChart)
            {
                trendChart.WidthInPercent = width / 2;
                trendChart.HeightInPercent = height;

                trendChart.LeftLocationInPercent = Column * width;
                trendChart.TopLocationInPercent = topLocation;
                trendChart.BoundsMode = BoundsMode.Stretch;
                // The second and fourth values are divided by the page count, e.g. 1 for two
                // pages, so they shrink as the page gets taller.
                trendChart.Margins = Margins.CreateRelativeMargins(OUTER_MARGIN,
                    OUTER_MARGIN / ChartPageLayout.PageCount,
                    OUTER_MARGIN,
                    OUTER_MARGIN / ChartPageLayout.PageCount);
            }

            if (shaftCenterlineChart != null)
            {
                shaftCenterlineChart.WidthInPercent = hasTrendChart ? (width / 2) : width;
                shaftCenterlineChart.HeightInPercent = height;

                shaftCenterlineChart.LeftLocationInPercent = (Column * width) + (hasTrendChart ? (width / 2) : 0);
                shaftCenterlineChart.TopLocationInPercent = topLocation;
                shaftCenterlineChart.BoundsMode = BoundsMode.Stretch;
                shaftCenterlineChart.Margins = Margins.CreateRelativeMargins(hasTrendChart ? INNER_MARGIN : OUTER_MARGIN,
                    OUTER_MARGIN / ChartPageLayout.PageCount,
                    OUTER_MARGIN,
                    OUTER_MARGIN / ChartPageLayout.PageCount);
            }

        }
        finally
        {
            Lock.ExitReadLock();
        }
    }
}
