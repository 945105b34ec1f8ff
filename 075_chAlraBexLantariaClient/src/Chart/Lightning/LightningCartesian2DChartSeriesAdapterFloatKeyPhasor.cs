/*
 * Adds key phasor marks to a float XY series in a Lightning chart by means of two overlay series
 * on the same Y axis. One overlay shows only 8×8 markers at each key phasor sample. The other
 * draws a short line from each key phasor sample to the next sample, with NaN Y values breaking
 * the line between pairs. The constructor picks the Lightning Y axis that belongs to the curve,
 * then builds and styles both overlays. After every data update the key phasor indexes are fetched
 * from the curve's series, clipped to any data limitation, and turned into fresh points for both
 * overlays. Styling follows the main series and is copied to the overlays each time ApplyStyle
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Annotations;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.SeriesXY;

using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{

    /// <summary>
    /// Display key phasors as overlay series with black connector lines. No line between keyphasors. 
    /// Circle marker for each keyphasor.
    /// </summary>
    public class LightningCartesian2DChartSeriesAdapterFloatKeyPhasor 
        : LightningCartesian2DChartSeriesFloatAdapter
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(18125));
        /// <summary>
        /// Marker-only overlay; it stays null when the constructor returns early because no Y axis
        /// was found.
        /// </summary>
        private FreeformPointLineSeries _keyPhasorSeries;
        /// <summary>
        /// Line overlay whose NaN Y values split it into separate segments, one per key phasor.
        /// </summary>
        private FreeformPointLineSeries _connectingSeries;

        public LightningCartesian2DChartSeriesAdapterFloatKeyPhasor(Cartesian2DChartSeriesFloat cartesian2DChartSeriesFloat, ChartControl chartControl)
            : base(cartesian2DChartSeriesFloat, chartControl)
        {
            if (cartesian2DChartSeriesFloat == null)
            {
                throw new ArgumentNullException(StringTable.Get(16884));
            }

            var yCurveDimension = this.BaseSeries.YCurveDimension;

            bool isCascaded = this.BaseSeries.Cartesian2DChart.IsSegmented;

            AxisY lightningYAxis;

            // In a segmented chart, a curve with a negative position index is matched by value
            // axis alone; the Lightning axis may be missing, in which case only a warning is
            // logged and no overlay is created.
            if (isCascaded && this.BaseSeries.Curve.ChartPositionIndex < 0)
            {
                var yAxis = this.BaseSeries.Cartesian2DChart.YChartAxes.SingleOrDefault(a => a.Axis == yCurveDimension.ValueAxis);
                lightningYAxis = (AxisY)yAxis?.AxisAdapter.GetLightningAxisXy();

                if (lightningYAxis == null)
                {
                    _logger.Warning(StringTable.Get(16839));
                    return;
                }
            }
            else
            {
                var chartAxes = this.BaseSeries.Cartesian2DChart.YChartAxes.Where(a => a.Axis == yCurveDimension.ValueAxis);
                // SingleOrDefault returns null when no axis matches and throws when more than one
                // does; a segmented chart narrows the match by position index first.
                var yAxis = isCascaded
                        ? chartAxes.SingleOrDefault(a => a.ChartPositionIndex == this.BaseSeries.Curve.ChartPositionIndex)
                        : chartAxes.SingleOrDefault();

                if (yAxis == null)
                {
                    return;
                }

                lightningYAxis = (AxisY)yAxis.AxisAdapter.GetLightningAxisXy();
            }

            this.InvokeInChartControlWithBeginEndUpdate(() =>
            {
                try
                {
                    this._keyPhasorSeries = new FreeformPointLineSeries(this.LightningViewXy, this.LightningViewXy.XAxes[0], lightningYAxis)
                    { 
                        LimitYToStackSegment = this.BaseSeries.Cartesian2DChart.IsSegmented,
                        LineVisible = false,
                        Highlight = Highlight.None,
                        PointStyle =
                        {
                            GradientFill = GradientFillPoint.Off,
                            Width = 8,
                            Height = 8,
                        }
                    };

                    // DataBreaking on NaN makes the line stop at each point whose Y is NaN, so
                    // separate key phasors are not joined.
                    this._connectingSeries = new FreeformPointLineSeries(this.LightningViewXy, this.LightningViewXy.XAxes[0], lightningYAxis)
                    {
                        LimitYToStackSegment = this.BaseSeries.Cartesian2DChart.IsSegmented,
                        LineVisible = true,
                        Highlight = Highlight.None,
                        PointStyle =
                        {
                            GradientFill = GradientFillPoint.Off,
                        },
                        DataBreaking =
                        {
                            Enabled = true,
                            Value = double.NaN
                        }
                    };

                    // Both overlays exist by now, so the style copy in ApplyStyle is not skipped;
                    // they are styled before being added to the view.
                    this.ApplyStyle();

                    this.LightningViewXy.FreeformPointLineSeries.Add(this._keyPhasorSeries);
                    this.LightningViewXy.FreeformPointLineSeries.Add(this._connectingSeries);

                    _logger.Debug(StringTable.Get(18041));
                }
                catch (Exception exception)
                {
                    _logger.Error(exception);
                }
            });
        }

        public override void UpdateValuePairs(List<Cartesian2DPointInfo<float>> pointInfos)
        {
            base.UpdateValuePairs(pointInfos);

            // The base update runs first so that key phasor positions are read from the updated
            // points.
            this.RefreshKeyPhasors();
        }

        public override void SetAllValues(IReadOnlyList<float> xValues, IReadOnlyList<float> yValues, IEnumerable<string> labelValues = null)
        {
            base.SetAllValues(xValues, yValues, labelValues);

            this.RefreshKeyPhasors();
        }

        public override void InsertValuesPairs(IEnumerable<Cartesian2DPointInfo<float>> pointInfos)
        {
            base.InsertValuesPairs(pointInfos);

            this.RefreshKeyPhasors();
        }

        public override void Dispose()
        {
            // IsDisposing is set before removal begins.
            this.IsDisposing = true;

            this.InvokeInChartControlWithBeginEndUpdate(() =>
            {
                try
                {
                    // Chart may have already been removed
                    if (this.LightningViewXy != null)
                    {
                        // Remove these series
                        this.LightningViewXy.FreeformPointLineSeries.Remove(this._connectingSeries);
                        this.LightningViewXy.FreeformPointLineSeries.Remove(this._keyPhasorSeries);
                    }
                }
                catch (Exception exception)
                {
                    _logger.Error(exception);
                }
            });

            base.Dispose();
        }

        protected override void ApplyStyle()
        {
            base.ApplyStyle();

            // Returns while the overlays do not exist, such as when the constructor found no
            // matching Y axis.
            if (this._keyPhasorSeries == null || this._connectingSeries == null)
            {
                return;
            }

            this.InvokeInChartControlWithBeginEndUpdate(() =>
            {
                try
                {
                    // Markers take the main series' point color and follow its visibility, but
                    // keep their own 8×8 size.
                    this._keyPhasorSeries.PointStyle.Color1 = this.LightningSeries.PointStyle.Color1;
                    this._keyPhasorSeries.PointsVisible = this.LightningSeries.Visible;
                    this._keyPhasorSeries.Visible = this.LightningSeries.Visible;
                    this._connectingSeries.Visible = this.LightningSeries.Visible;

                    // The connecting line mirrors the main series' point and line styling, so it
                    // looks like part of the curve.
                    this._connectingSeries.PointsVisible = this.LightningSeries.PointsVisible;
                    this._connectingSeries.PointStyle.Color1 = this.LightningSeries.PointStyle.Color1;
                    this._connectingSeries.PointStyle.Height = this.LightningSeries.PointStyle.Height;
                    this._connectingSeries.PointStyle.Width = this.LightningSeries.PointStyle.Width;

                    this._connectingSeries.LineVisible = this.LightningSeries.LineVisible;
                    this._connectingSeries.LineStyle.Color = this.LightningSeries.LineStyle.Color;
                    this._connectingSeries.LineStyle.Width = this.LightningSeries.LineStyle.Width;
                    this._connectingSeries.LineStyle.Pattern = this.LightningSeries.LineStyle.Pattern;
                }
                catch (Exception exception)
                {
                    _logger.Error(exception);
                }
            });
        }

        private void RefreshKeyPhasors()
        {
            var keyphasorIndexes = this.GetKeyphasorIndexes();
            this.DrawKeyphasorForIndexes(keyphasorIndexes);
        }

        private IEnumerable<int> GetKeyphasorIndexes()
        {
            // A curve whose series does not provide key phasors is rejected with
            // NotSupportedException.
            if (this.BaseSeries.Curve.Series is not ISeriesWithKeyPhasor keyphasorSeries)
            {
                throw new NotSupportedException(StringTable.Get(16646));
            }

            var curveSeries1IndexAdapter = this.BaseSeries.Curve.SeriesAdapter as CurveSeries1IndexAdapter;
            var waveformSeriesAdapter = this.BaseSeries.Curve.SeriesAdapter as IWaveformCurveSeriesAdapter;
            // A waveform adapter with key phasor marks turned off yields no indexes, which leaves
            // both overlays empty.
            if (waveformSeriesAdapter != null && !waveformSeriesAdapter.DisplayKeyPhaserMarks)
            {
                return new int[] { };
            }

            var keyphasorIndexes1 = keyphasorSeries.GetKeyphasorIndexes(this.BaseSeries.BaselineMode);
            if (curveSeries1IndexAdapter?.DataLimitation != null)
            {
                // Projecting the keyphasor indexes in the subrange of series samples [MinIndex, MaxIndex]
                var dataLimitation = curveSeries1IndexAdapter.DataLimitation;
                var minIndex = dataLimitation.MinIndex;
                var maxIndex = dataLimitation.MaxIndex;
                var keyphasorIndexes2 = new List<int>();
                // Indexes inside the inclusive range are shifted by MinIndex; with MinIndex 100,
                // MaxIndex 199 and indexes 50, 150 and 250, only 50 remains.
                foreach (var keyphasorIndex in keyphasorIndexes1)
                {
                    if (keyphasorIndex >= minIndex && keyphasorIndex <= maxIndex)
                    {
                        keyphasorIndexes2.Add(keyphasorIndex - minIndex);
                    }
                }

                return keyphasorIndexes2;
            }

            return keyphasorIndexes1;    
        }

        private void DrawKeyphasorForIndexes(IEnumerable<int> indexes)
        {
            var indexesEnumerated = indexes as int[] ?? indexes.ToArray();
            var pointSeriesPointCount = indexesEnumerated.Count();
            var dataSeriesPointCount = this.LightningSeries.PointCount;

            var keyPhasorPoints = new SeriesPoint[pointSeriesPointCount];
            // Each key phasor writes at most three line points, so three slots per index are
            // enough.
            var connectingLinePoints = new SeriesPoint[pointSeriesPointCount * 3];
            var pointSeriesIndex = 0;
            var connectingLineIndex = 0; 
            foreach (var keyphasorIndex in indexesEnumerated)
            {
                var xyPoints = this.GetPointLineSeriesPoints();
                // Indexes past the displayed data are skipped; both arrays are trimmed to the
                // written entries afterwards.
                if (keyphasorIndex < xyPoints.Length)
                {
                    // With 10 data points and key phasor index 3, the line gets P3, P4 and then
                    // the X of P5 with Y NaN, so the segment stops after P4.
                    connectingLinePoints[connectingLineIndex++] = new SeriesPoint(xyPoints[keyphasorIndex].X, xyPoints[keyphasorIndex].Y);
                    if (keyphasorIndex + 1 < dataSeriesPointCount)
                    {
                        connectingLinePoints[connectingLineIndex++] = new SeriesPoint(xyPoints[keyphasorIndex + 1].X, xyPoints[keyphasorIndex + 1].Y);
                        if (keyphasorIndex + 2 < dataSeriesPointCount)
                        {
                            connectingLinePoints[connectingLineIndex++] = new SeriesPoint(xyPoints[keyphasorIndex + 2].X, double.NaN);
                        }
                        else
                        {
                            // When the next sample is the last one, the break point is placed one
                            // X unit past it.
                            connectingLinePoints[connectingLineIndex++] = new SeriesPoint(xyPoints[keyphasorIndex + 1].X + 1, double.NaN);
                        }
                    }
                    else
                    {
                        // For a key phasor on the last sample there is no next point, so the point
                        // is repeated and followed by a NaN break at the same X.
                        connectingLinePoints[connectingLineIndex++] = new SeriesPoint(xyPoints[keyphasorIndex].X, xyPoints[keyphasorIndex].Y);
                        connectingLinePoints[connectingLineIndex++] = new SeriesPoint(xyPoints[keyphasorIndex].X, double.NaN);
                    }

                    keyPhasorPoints[pointSeriesIndex++] = new SeriesPoint(xyPoints[keyphasorIndex].X, xyPoints[keyphasorIndex].Y);
                    //Put the point at the same location as the keyphasor NaN to avoid phantom points appearing
                    xyPoints[keyphasorIndex].Y = double.NaN;
                }
            }

            Array.Resize(ref keyPhasorPoints, pointSeriesIndex);
            Array.Resize(ref connectingLinePoints, connectingLineIndex);

            this.InvokeInChartControlWithBeginEndUpdate(() =>
            {
                try
                {
                    this._keyPhasorSeries.Points = keyPhasorPoints;
                    this._connectingSeries.Points = connectingLinePoints;
                    this._connectingSeries.InvalidateData();
                    this._keyPhasorSeries.InvalidateData();
                    // The main series is invalidated too, because its points at the key phasor
                    // indexes were set to NaN above.
                    this.LightningSeries.InvalidateData();
                }
                catch (Exception exception)
                {
                    _logger.Error(exception);
                }
            });
        }
    }
}
