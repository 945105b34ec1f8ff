/*
 * Lays out a waveform chart and an orbit chart side by side in one grid cell of the chart page,
 * using page percentages. AdjustToPageLayout accepts a group of exactly two Cartesian2DChart
 * instances, derives the cell from the page layout and the group's Row and Column, and places only
 * the WaveformChart and OrbitChart it finds among the visible charts. The waveform takes the left
 * half, and the orbit takes the right half or the whole cell.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.Client.Plot.Winform.Lightning;

internal class VerticalOrderChartsLayout : LayoutChartGroup
{
    private const float OUTER_MARGIN = 2;
    private const float INNER_MARGIN = 0.75f;

    public VerticalOrderChartsLayout(AxisSystemGroup axisSystemGroup)
        : base(axisSystemGroup)
    {
    }

    protected override void AdjustToPageLayout()
    {
        Lock.EnterReadLock();

        try
        {
            if (ChartPageLayout == null) return;

            // Only the base type is checked, but the placement below only places WaveformChart and
            // OrbitChart instances. Visible charts of any other Cartesian2DChart kind keep their
            // geometry.
            if (Charts.Count() != 2 || Charts.OfType<Cartesian2DChart>().Count() != 2)
            {
                throw new NotSupportedException(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.UnsupportedChartConfiguration + Environment.NewLine + "ChartPageLayout VerticalOrderChartsLayout");
            }

            var visibleCharts = Charts.Where(c => c.Visible).ToArray();
            // Nothing is placed while both charts are hidden.
            if (!visibleCharts.Any()) return;

            var width = 100.0f / ChartPageLayout.ColumnCount;
            // Example: 3 columns and 1 page of 2 rows give a cell 33.33 wide and 50 high.
            var height = 100.0f / (ChartPageLayout.PageCount * ChartPageLayout.RowsPerPage);

            float topLocation = Row * height;

            // SingleOrDefault throws if two visible charts are both WaveformChart.
            var waveformChart = visibleCharts.OfType<WaveformChart>().SingleOrDefault();

            // A hidden orbit chart leaves this null, so only the waveform is placed.
            var orbitChart = visibleCharts.OfType<OrbitChart>().SingleOrDefault();

            var hasWaveformChart = waveformChart != null;
            if (hasWaveformChart)
            {
                // The waveform always takes the left half; in the 33.33-wide example, Column 2
                // gives left 66.67 and width 16.67.
                waveformChart.WidthInPercent = width / 2;
                waveformChart.HeightInPercent = height;

                waveformChart.LeftLocationInPercent = Column * width;
                waveformChart.TopLocationInPercent = topLocation;
                waveformChart.BoundsMode = BoundsMode.Stretch;
                waveformChart.Margins = Margins.CreateRelativeMargins(OUTER_MARGIN,
                    OUTER_MARGIN / ChartPageLayout.PageCount,
                    OUTER_MARGIN,
                    OUTER_MARGIN / ChartPageLayout.PageCount);
            }

            if (orbitChart == null) return;

            // The orbit chart fills the whole cell when no waveform is visible.
            orbitChart.WidthInPercent = hasWaveformChart ? (width / 2) : width;
            orbitChart.HeightInPercent = height;

            orbitChart.LeftLocationInPercent = (Column * width) + (hasWaveformChart ? (width / 2) : 0);
            orbitChart.TopLocationInPercent = topLocation;
            orbitChart.BoundsMode = BoundsMode.Stretch;
            // The second and fourth margin values shrink with the page count, matching the
            // waveform's margins.
            orbitChart.Margins = Margins.CreateRelativeMargins(hasWaveformChart ? INNER_MARGIN : OUTER_MARGIN,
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
