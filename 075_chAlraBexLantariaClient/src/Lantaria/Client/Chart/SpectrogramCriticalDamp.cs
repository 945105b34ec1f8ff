/*
 * Lays out a group of exactly one TrendChart and one PolarChart side by side inside a single cell
 * of the chart page layout. The cell width comes from the column count and the cell height from
 * the total number of rows across all pages. The trend chart takes the left half and the polar
 * chart the right half, or the polar chart fills the whole cell when the trend chart is hidden.
 * Runs under the group's read lock, does nothing when there is no layout or no visible chart, and
 * throws NotSupportedException for any other chart combination.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Client.Chart;

using System;
using System.Linq;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Resources;
using ch.AlraBex.Lantaria.Threading;

namespace Lantaria.Client.Chart
{
    internal class SpectrogramCriticalDamp : ChartGroupWithPresenter
    {
        /// <summary>
        /// Relative margin on the outer edges. The top and bottom margins are divided by the page
        /// count, so with 3 pages they become 2/3.
        /// </summary>
        private const float OUTER_MARGIN = 2f;
        /// <summary>
        /// Left margin of the polar chart when the trend chart sits directly to its left.
        /// </summary>
        private const float INNER_MARGIN = 0.75f;

        /// <summary>
        /// Creates an instance of the <see cref="SpectrogramCriticalDamp"/> class.
        /// </summary>
        public SpectrogramCriticalDamp(
            AxisSystemGroup axisSystemGroup)
            : base(axisSystemGroup)
        {
        }

        /// <summary>
        ///     <see cref="ChartGroup.AdjustToPageLayout"/>
        /// </summary>
        protected override void AdjustToPageLayout()
        {
            // The read lock is held while the charts and the layout are read; it is released in
            // the finally block, including on early returns and exceptions.
            Lock.EnterReadLock();
            try
            {
                if (ChartPageLayout == null)
                {
                    return;
                }

                // The combination is checked over all charts, visible or not, before hidden charts
                // are filtered out.
                if (Charts.Count() != 2 ||
                    Charts.OfType<TrendChart>().Count() != 1 || Charts.OfType<PolarChart>().Count() != 1)
                {
                    throw new NotSupportedException(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.UnsupportedSpectrogramLayout);
                }

                var charts = Charts.Where(c => c.Visible).ToArray();
                if (!charts.Any())
                {
                    return;
                }

                // With 2 columns, 3 pages and 2 rows per page, each cell is 50% wide and 100/6 ≈
                // 16.67% high, so Row 1 starts at ≈ 16.67%.
                var widthInPercent = 100f/ChartPageLayout.ColumnCount;
                var heightInPercent = 100f/(ChartPageLayout.PageCount*ChartPageLayout.RowsPerPage);
                var top = Row            *heightInPercent;

                var trendChart = charts.OfType<TrendChart>().SingleOrDefault();
                // If the polar chart is hidden, the visible set holds just the trend chart and
                // the right half of the cell stays empty.
                var polarChart = charts.OfType<PolarChart>().SingleOrDefault();

                var hasTrendChart = trendChart != null;
                if (hasTrendChart)
                {
                    // In Column 1 of that example, the trend chart sits at 50% with a width of
                    // 25%.
                    trendChart.WidthInPercent = widthInPercent/2;
                    trendChart.HeightInPercent = heightInPercent;
                    trendChart.LeftLocationInPercent = Column*widthInPercent;
                    trendChart.TopLocationInPercent = top;
                    trendChart.BoundsMode = BoundsMode.Stretch;
                    
                    trendChart.Margins = Margins.CreateRelativeMargins(OUTER_MARGIN, OUTER_MARGIN / ChartPageLayout.PageCount,
                        OUTER_MARGIN, OUTER_MARGIN / ChartPageLayout.PageCount);
                }

                if (polarChart == null)
                {
                    return;
                }

                // In the same example, the polar chart then sits at 75% with a width of 25%;
                // without the trend chart it would sit at 50% with a width of 50%.
                polarChart.WidthInPercent = hasTrendChart ? widthInPercent/2 : widthInPercent;
                polarChart.HeightInPercent = heightInPercent;
                // align - single/double spectrogram
                polarChart.LeftLocationInPercent = Column*widthInPercent + (hasTrendChart ? widthInPercent/2 : 0);
                polarChart.TopLocationInPercent = top;
                polarChart.BoundsMode = BoundsMode.Stretch;

                // The left margin shrinks to the inner value only when the two charts touch.
                polarChart.Margins = Margins.CreateRelativeMargins(hasTrendChart ? INNER_MARGIN : OUTER_MARGIN, OUTER_MARGIN / ChartPageLayout.PageCount,
                       OUTER_MARGIN, OUTER_MARGIN / ChartPageLayout.PageCount);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

    }
}
