/*
 * Extension methods for charts drawn with LightningChart: one gets the LightningChart out of an
 * adapter, the other rebuilds the grid lines of a polar view. RefreshGridLines needs the polar
 * view to be active and returns early when it has no axes. Otherwise, on the chart's thread and
 * inside the adapter's BeginUpdate/EndUpdate pair, it keeps only the first PointLineSeries. When
 * there are more than two axes, it then adds one closed line per major division of the first axis.
 */
using System;
using System.Linq;
using Arction.WinForms.Charting.Axes;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Chart.Lightning;
using ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.SeriesPolar;
using Arction.WinForms.Charting.Views.ViewPolar;
using ch.AlraBex.Lantaria.Client.Chart;

internal static class LightningChartExtensions
{
    #region Methods

    public static LightningChart GetLightningChart(this IChartAdapter chartAdapter)
    {
        if (chartAdapter is LightningChartAdapter adapter) return adapter.LightningChart;
        // A null adapter fails the type pattern too, so it also throws here, with "NULL" in the
        // message.
        throw new NotSupportedException("Can not get LightningChart from no LightningChartAdapter" + (chartAdapter == null ? "NULL" : chartAdapter.GetType().FullName) + " object");
    }

    public static void RefreshGridLines(this LightningChart lightningChart, LightningChartAdapter chartAdapter)
    {
        if(lightningChart.ActiveView != ActiveView.ViewPolar)
            throw new NotSupportedException("LightningChart must be in ViewPolar mode not in " + lightningChart.ActiveView.GetType().FullName);

        if(lightningChart.ViewPolar.Axes.Count == 0)
            return;

        lightningChart.InvokeIfRequired(() =>
        {
            // Every series change happens between BeginUpdate and the EndUpdate in the finally
            // block, so an exception cannot leave the adapter stuck in update mode.
            chartAdapter.BeginUpdate();
            try
            {
                // if we have more than one gridline series they will have never the same data (performance and blurring problem)
                // therefore we only need the first one and add additional ones for each grid line
                var view = lightningChart.ViewPolar;
                // Axis 0 is the reference: its MajorDivCount sets how many lines are drawn, and
                // every vertex is scaled onto it.
                var masterAxis = view.Axes[0];
                var firstGridLine = view.PointLineSeries.FirstOrDefault();
                // Clearing first and then re-adding only the first series drops the grid lines
                // from any earlier call, so repeated refreshes do not pile up lines.
                view.PointLineSeries.Clear();
                if (firstGridLine != null)
                    view.PointLineSeries.Add(firstGridLine);


                if (lightningChart.ViewPolar.Axes.Count > 2) // do we have enough axis for grid lines --> grid lines are calculated by the master axis and the other ones
                {
                    var numberOfLines = masterAxis.MajorDivCount;
                    for (var i = 0; i < numberOfLines; i++)
                    {
                        var lineSeries = new PointLineSeriesPolar(view, masterAxis);
                        lineSeries.LineStyle.Pattern = (LinePattern) 0b_0000_1111_0000_1111_0000_1111_0000_1111;
                        lineSeries.LineStyle.PatternScale = 2;
                        lineSeries.LineStyle.Width = 1.0;
                        lineSeries.LineStyle.Color = LigthningChartSettings.Default.GlobalGridColor;
                        lineSeries.PointsVisible = false;
                        lineSeries.ShowInLegendBox = false;
                        lineSeries.AllowUserInteraction = false;

                        // There is one vertex per axis, plus one extra slot for the closing point.
                        var gridLineSeriesPoints = new PolarSeriesPoint[view.Axes.Count + 1];
                        for (var j = 0; j < gridLineSeriesPoints.Length - 1; j++)
                        {
                            var axis = view.Axes[j];
                            var majorDistance = (axis.MaxAmplitude - axis.MinAmplitude) / numberOfLines;
                            // For example, an axis from 0 to 10 with 5 divisions gives a
                            // majorDistance of 2 and lines at 2, 4, 6, 8 and 10.
                            var gridLineAmplitude = axis.MinAmplitude + (i + 1) * majorDistance; // +1 = no grid line at the minimum
                            // Each axis has its own amplitude range, so its grid amplitude is
                            // converted to the master axis's amplitude and angle before it is
                            // stored.
                            var scaledPoint = axis.ScaleToMasterAxis(masterAxis, gridLineAmplitude);
                            gridLineSeriesPoints[j].Amplitude = scaledPoint.Amplitude;
                            gridLineSeriesPoints[j].Angle = scaledPoint.Angle;
                        }

                        // the series requires an axis count + 1 in point length
                        // --> close the angle completely
                        gridLineSeriesPoints[gridLineSeriesPoints.Length - 1] = new(gridLineSeriesPoints[0].Angle, gridLineSeriesPoints[0].Amplitude);

                        lineSeries.Points = gridLineSeriesPoints;
                        view.PointLineSeries.Add(lineSeries);
                        // The points were replaced as a whole array, so the series is told to
                        // redraw its data.
                        lineSeries.InvalidateData();
                    }

                    _logger.Debug("Added grid line {ViewHash} -> PointLineSeries count: {lineCount} (numberOfLines: {numberOfLines}, line points: {points})", view.GetHashCode(), view.PointLineSeries.Count, masterAxis.MajorDivCount, view.PointLineSeries.Last().PointCount);
                }
                else
                {
                    // With two or fewer axes, only the kept first series remains and no grid lines
                    // are added.
                    _logger.Debug("Removed  {ViewHash} -> PointLineSeries count: {lineCount} (numberOfLines: -, view.Axes.Count : {axes})", view.GetHashCode(), view.PointLineSeries.Count, lightningChart.ViewPolar.Axes.Count); // "-": number of lines can not be obtained
                }
            }
            finally
            {
                chartAdapter.EndUpdate();
            }
        });
    }

    #endregion

    #region Fields

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LightningChartExtensions));

    #endregion
}
