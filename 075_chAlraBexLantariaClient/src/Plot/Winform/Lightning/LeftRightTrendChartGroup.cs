/*
 * Splits a group's grid cell between trend charts placed side by side, with sizes as percentages
 * of the page. The chart whose axis system is not the Main sub-area always gets the left half of
 * the cell. The Main chart takes the right half when two trend charts are visible and the full
 * cell width otherwise.
 */
namespace ch.AlraBex.Lantaria.Client.Plot.Winform.Lightning;

using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Linq;
using static ch.AlraBex.Lantaria.Client.Chart.Chart;

internal class LeftRightTrendChartGroup : LayoutChartGroup
{
    const float OUTER_MARGIN = 2.0f;
    const float INNER_MARGIN = 0.75f;

    public LeftRightTrendChartGroup(AxisSystemGroup axisSystemGroup) : base(axisSystemGroup)
    {
    }

    /// <summary>
    /// The read lock is held for the whole adjustment and released in finally.
    /// </summary>
    protected override void AdjustToPageLayout()
    {
        Lock.EnterReadLock();
        try
        {
            if (ChartPageLayout == null) return;

            var trendChartCount = Charts.OfType<Cartesian2DChart>().Count();
            // More than two Cartesian2DChart instances, visible or not, are rejected; fewer are
            // accepted.
            if (trendChartCount > 2)
            {
                throw new NotSupportedException($"Unexpected number of {nameof(Cartesian2DChart)} ({trendChartCount}) in {nameof(ChartGroup)} with {nameof(LayoutDirection)} 'Left/Right'.");
            }

            // trendCharts also holds hidden charts, so the main and secondary charts are picked
            // regardless of visibility. Only the count of visible charts decides the main chart's
            // width.
            var trendCharts = Charts.OfType<TrendChart>();
            var chartsToAdjust = Charts.OfType<TrendChart>().Where(c => c.Visible);
            if (!chartsToAdjust.Any()) return;

            float chartWidthPercentage = 100f / ChartPageLayout.ColumnCount;
            float chartHeightPercentage = 100f / (ChartPageLayout.PageCount * ChartPageLayout.RowsPerPage);
            float rowTopLocation = Row * chartHeightPercentage;

            // SingleOrDefault throws InvalidOperationException if more than one trend chart
            // matches either condition.
            var mainChart = trendCharts.SingleOrDefault(c => c.AxisSystem.SubAreaComponentType == SubAreaComponentType.Main);
            var secondaryChart = trendCharts.SingleOrDefault(c => c.AxisSystem.SubAreaComponentType != SubAreaComponentType.Main);

            // Without a secondary chart nothing is positioned, not even the main chart.
            if (secondaryChart == null) return;

            secondaryChart.WidthInPercent = chartWidthPercentage / 2;
            secondaryChart.HeightInPercent = chartHeightPercentage;
            secondaryChart.LeftLocationInPercent = Column * chartWidthPercentage;
            secondaryChart.TopLocationInPercent = rowTopLocation;

            secondaryChart.BoundsMode = BoundsMode.Stretch;
            secondaryChart.Margins = Margins.CreateRelativeMargins(OUTER_MARGIN, OUTER_MARGIN / ChartPageLayout.PageCount,
                                                                   OUTER_MARGIN, OUTER_MARGIN / ChartPageLayout.PageCount);

            if (mainChart != null)
            {
                // Example with ColumnCount 1 and Column 0: when both charts are visible, the
                // secondary spans 0–50% and the main spans 50–100%, with the inner margin as its
                // first value. With the secondary hidden, the main chart spans 0–100%.
                var mainChartTwoCharsOnSameRow = chartsToAdjust.Count() == 2;

                mainChart.WidthInPercent = mainChartTwoCharsOnSameRow ? chartWidthPercentage / 2 : chartWidthPercentage;
                mainChart.HeightInPercent = chartHeightPercentage;
                mainChart.LeftLocationInPercent = Column * chartWidthPercentage + (mainChartTwoCharsOnSameRow ? chartWidthPercentage / 2 : 0);
                mainChart.TopLocationInPercent = rowTopLocation;

                mainChart.BoundsMode = BoundsMode.Stretch;
                mainChart.Margins = Margins.CreateRelativeMargins(mainChartTwoCharsOnSameRow ? INNER_MARGIN : OUTER_MARGIN, OUTER_MARGIN / ChartPageLayout.PageCount,
                                                                  OUTER_MARGIN, OUTER_MARGIN / ChartPageLayout.PageCount);

            }
        }
        finally { Lock.ExitReadLock(); }
    }
    /// <summary>
    /// Recomputes the layout by running AdjustToPageLayout again.
    /// </summary>
    private void OnViewRangeChanged(object sender, EventArgs eventArgs)
    {
        AdjustToPageLayout();
    }

    /// <summary>
    /// Uses the outer margin for the first chart and the inner one otherwise, divided by PageCount.
    /// With PageCount 2 this gives 1.0 or 0.375.
    /// </summary>
    private float GetTopMargin(bool isFirstChart) => (isFirstChart ? OUTER_MARGIN : INNER_MARGIN) / ChartPageLayout.PageCount;

    /// <summary>
    /// Applies the same rule to the bottom edge: the outer margin goes to the last chart only.
    /// </summary>
    private float GetBottomMargin(bool isLastChart) => (isLastChart ? OUTER_MARGIN : INNER_MARGIN) / ChartPageLayout.PageCount;
}
