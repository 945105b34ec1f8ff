/*
 * Lays out a trend chart and a polar chart side by side in one grid cell of the chart page, using
 * page percentages. AdjustToPageLayout requires exactly one chart of each kind and derives the
 * cell from the page layout's column, page and row counts. It places the visible trend chart in
 * the left half. The polar chart goes in the right half, or fills the cell when the trend is
 * hidden.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.Client.Plot.Winform.Lightning;

internal class PhaseClockChartsLayout : LayoutChartGroup
{
    private const float OUTER_MARGIN = 2;
    private const float INNER_MARGIN = 0.75f;

    public PhaseClockChartsLayout(AxisSystemGroup axisSystemGroup)
        : base(axisSystemGroup)
    {
    }

    protected override void AdjustToPageLayout()
    {
        // Held for the whole placement pass and released in the finally, including when the
        // configuration check throws.
        Lock.EnterReadLock();

        try
        {
            if (ChartPageLayout == null) return;

            // The check runs over all charts, not only the visible ones.
            if (Charts.Count() != 2 || Charts.OfType<TrendChart>().Count() != 1 ||
                Charts.OfType<PolarChart>().Count() != 1)
            {
                throw new NotSupportedException(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.UnsupportedChartConfiguration + Environment.NewLine + "ChartPageLayout PhaseClockChartsLayout");
            }

            var visibleCharts = Charts.Where(c => c.Visible).ToArray();
            if (!visibleCharts.Any()) return;

            var width = 100.0f / ChartPageLayout.ColumnCount;
            // Row and Column index the whole multi-page grid, so height divides 100 by pages times
            // rows per page; 1 page of 4 rows gives 25 per row.
            var height = 100.0f / (ChartPageLayout.PageCount * ChartPageLayout.RowsPerPage);

            // Example: Row 2 starts at 50 when the height is 25.
            float topLocation = Row * height;

            var trendChart = visibleCharts.OfType<TrendChart>().SingleOrDefault();
            // The polar chart is null when it is hidden, even while the trend is visible.
            var polarChart = visibleCharts.OfType<PolarChart>().SingleOrDefault();

            var hasTrendChart = trendChart != null;
            if (hasTrendChart)
            {
                trendChart.WidthInPercent = width / 2;
                trendChart.HeightInPercent = height;

                trendChart.LeftLocationInPercent = Column * width;
                trendChart.TopLocationInPercent = topLocation;
                trendChart.BoundsMode = BoundsMode.Stretch;
                trendChart.Margins = Margins.CreateRelativeMargins(OUTER_MARGIN,
                    OUTER_MARGIN / ChartPageLayout.PageCount,
                    OUTER_MARGIN,
                    OUTER_MARGIN / ChartPageLayout.PageCount);
            }

            // The trend chart is already placed at this point, so this return leaves only the
            // polar chart untouched.
            if (polarChart == null) return;

            polarChart.WidthInPercent = hasTrendChart ? (width / 2) : width;
            polarChart.HeightInPercent = height;

            // With the trend visible and a width of 50 at Column 1, the polar chart starts at 75.
            polarChart.LeftLocationInPercent = (Column * width) + (hasTrendChart ? (width / 2) : 0);
            polarChart.TopLocationInPercent = topLocation;
            polarChart.BoundsMode = BoundsMode.Stretch;
            // The polar chart's first margin value is small next to a trend chart and the full
            // outer value when it stands alone.
            polarChart.Margins = Margins.CreateRelativeMargins(hasTrendChart ? INNER_MARGIN : OUTER_MARGIN,
                OUTER_MARGIN / ChartPageLayout.PageCount,
                OUTER_MARGIN,
                OUTER_MARGIN / ChartPageLayout.PageCount);
        }
        finally
        {
            Lock.ExitReadLock();
        }
    }
}
