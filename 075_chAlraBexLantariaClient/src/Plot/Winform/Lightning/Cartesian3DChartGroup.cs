/*
 * Lays out a group of one 3D chart and two 2D charts inside the group's grid cell on the chart
 * page. Every position and size is a percentage of the page. The layout divides the page into
 * ColumnCount columns and PageCount × RowsPerPage rows, and Row and Column pick the cell. When the
 * spectrum and trend charts are both visible, they are stacked in the left 40% of the cell and the
 * 3D chart takes the right 60%. Otherwise the 3D chart fills the cell width.
 */
namespace ch.AlraBex.Lantaria.Client.Plot.Winform.Lightning;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Linq;
internal class Cartesian3DChartGroup<C> : LayoutChartGroup where C : Cartesian3DChart
{
    /// <summary>
    /// These are relative margin values. The outer one goes on cell edges and the smaller inner one
    /// where two charts meet.
    /// </summary>
    const float OUTER_MARGIN = 2.0f;
    const float INNER_MARGIN = 0.75f;
    public Cartesian3DChartGroup(AxisSystemGroup axisSystemGroup) : base(axisSystemGroup)
    {
    }

    protected override void AdjustToPageLayout()
    {
        // The read lock is held for the whole adjustment. It is released in finally, also when the
        // group's composition is rejected below.
        Lock.EnterReadLock();
        try
        {
            if (ChartPageLayout == null) return;
            // The composition check counts all charts, visible or not: there must be exactly
            // three, one of type C and two Cartesian2DChart. Any other mix throws.
            if (Charts.Count() != 3 || Charts.OfType<C>().Count() != 1 || Charts.OfType<Cartesian2DChart>().Count() != 2)
            {
                throw new NotSupportedException(StringTable.Get(19879));
            }

            var chartsToAdjust = Charts.Where(c => c.Visible).ToArray();

            if (chartsToAdjust.Length == 0) return;

            // Example: ColumnCount 2, PageCount 1 and RowsPerPage 2 give cells 50% wide and 50%
            // high, and Row 1 starts at 50%.
            float chartWidthPercentage = 100f / ChartPageLayout.ColumnCount;
            float chartHeightPercentage = 100f / (ChartPageLayout.PageCount * ChartPageLayout.RowsPerPage);
            float rowTopLocation = Row * chartHeightPercentage;

            var spectrumChart = chartsToAdjust.OfType<SpectrumChart>().FirstOrDefault();
            var trendChart = chartsToAdjust.OfType<TrendChart>().FirstOrDefault();
            var _3DChart = chartsToAdjust.OfType<C>().FirstOrDefault();

            // The 2D charts are positioned only when both are visible. With one hidden, the
            // visible one keeps its previous bounds.
            bool areCartesianChartStackedVertically = spectrumChart != null && trendChart != null;

            var spectrumTrendChartWidth = chartWidthPercentage;
            if (areCartesianChartStackedVertically)
            {
                // Two 2D charts are stacked vertically, the 3D chart occupies 60% of the chart page width.
                spectrumTrendChartWidth = chartWidthPercentage * 0.6f;

                // With a 50% cell, the 3D chart gets 30% and each 2D chart gets 20% of the width
                // and half the cell height. The trend chart starts half a cell below the spectrum
                // chart.
                spectrumChart!.WidthInPercent = chartWidthPercentage - spectrumTrendChartWidth;
                spectrumChart.HeightInPercent = chartHeightPercentage / 2;
                spectrumChart.LeftLocationInPercent = Column * chartWidthPercentage;
                spectrumChart.TopLocationInPercent = rowTopLocation;

                spectrumChart.BoundsMode = BoundsMode.Stretch;
                // The second and fourth values are divided by PageCount, like the height. The
                // spectrum chart takes the inner margin in the fourth value and the trend chart
                // below takes it in the second.
                spectrumChart.Margins = Margins.CreateRelativeMargins(OUTER_MARGIN, OUTER_MARGIN / ChartPageLayout.PageCount,
                                                                              OUTER_MARGIN, INNER_MARGIN / ChartPageLayout.PageCount);

                trendChart!.WidthInPercent = chartWidthPercentage - spectrumTrendChartWidth;
                trendChart.HeightInPercent = chartHeightPercentage / 2;
                trendChart.LeftLocationInPercent = Column * chartWidthPercentage;
                trendChart.TopLocationInPercent = rowTopLocation + chartHeightPercentage / 2;

                trendChart.BoundsMode = BoundsMode.Stretch;
                trendChart.Margins = Margins.CreateRelativeMargins(OUTER_MARGIN, INNER_MARGIN / ChartPageLayout.PageCount,
                                                                              OUTER_MARGIN, OUTER_MARGIN / ChartPageLayout.PageCount);
            }

            if (_3DChart != null)
            {
                _3DChart.WidthInPercent = spectrumTrendChartWidth;
                _3DChart.HeightInPercent = chartHeightPercentage;
                // When the 2D charts are stacked, the 3D chart moves right past their column. For
                // example, Column 1 with 50% cells gives 50 + 20 = 70%.
                _3DChart.LeftLocationInPercent = Column * chartWidthPercentage + (areCartesianChartStackedVertically ? chartWidthPercentage - spectrumTrendChartWidth : 0);
                _3DChart.TopLocationInPercent = rowTopLocation;

                _3DChart.BoundsMode = BoundsMode.Stretch;
                _3DChart.Margins = Margins.CreateRelativeMargins(areCartesianChartStackedVertically ? INNER_MARGIN : OUTER_MARGIN, OUTER_MARGIN / ChartPageLayout.PageCount,
                                                                 OUTER_MARGIN, OUTER_MARGIN / ChartPageLayout.PageCount);
            }
        }
        finally { Lock.ExitReadLock(); }
    }
}
