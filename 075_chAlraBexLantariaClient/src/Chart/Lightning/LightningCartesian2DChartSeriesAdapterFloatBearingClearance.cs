/*
 * Draws the bearing clearance as a closed black circle over a shaft centerline plot, using a
 * separate freeform line series on the same Lightning view. The constructor creates the overlay
 * series first, then finds the plot's Y value axis, draws the circle and subscribes to events, in
 * that order, because drawing writes into the overlay and the handlers call the same drawing code.
 * The circle's radius comes from the configured clearance diameter, and its centre depends on the
 * plot origin. The Y axis's value mode can switch the points into full-scale form. Changes to
 * visibility, plot origin, axis value mode or unit redraw or clear the circle, and Dispose
 * unsubscribes before removing the overlay.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.SeriesXY;

using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// Overlay <see cref="FreeformPointLineSeries"/> on top of a <see cref="ch.AlraBex.Lantaria.Client.Plot.ShaftCenterlineChartSeries"/>
    /// showing the actual <see cref="ch.AlraBex.Lantaria.Client.Plot.ShaftCenterlineChartSeries.BearingClearance"/>.
    /// </summary>
    public class LightningCartesian2DChartSeriesAdapterFloatBearingClearance : LightningCartesian2DChartSeriesFloatAdapter
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(16720));

        /// <summary>
        /// Overlay series that holds the circle points; it stays null if its creation throws, and
        /// Dispose sets it back to null.
        /// </summary>
        private Arction.WinForms.Charting.SeriesXY.FreeformPointLineSeries m_bearingClearanceSeries;
        /// <summary>
        /// Guards creating and redrawing the overlay and switching the plot origin, so a redraw
        /// never mixes an old origin with new points.
        /// </summary>
        private readonly object m_localSeriesLock = new();
        /// <summary>
        /// Full clearance diameter read once from the series configuration; DrawBearingCircle
        /// halves it to get the radius.
        /// </summary>
        private readonly PhysicalValue m_bearingClearanceCircleDiameter;
        private readonly ShaftCenterlineChartSeries m_shaftCenterlineChartSeries;
        /// <summary>
        /// First value axis of the plot's Y axes; its ValueMode decides whether points are
        /// converted to full scale, and its ValueMode and Unit events trigger redraws.
        /// </summary>
        private readonly ValueAxis m_shaftCenterlineYAxis;

        /// <summary>
        /// Read from the series at construction and afterwards updated by the origin-changed event.
        /// </summary>
        private ShaftCenterlinePlotOrigin m_shaftCenterlinePlotOrigin;

        public LightningCartesian2DChartSeriesAdapterFloatBearingClearance(ShaftCenterlineChartSeries chartSeries, ChartControl chartControl)
            : base(chartSeries, chartControl)
        {
            this.m_shaftCenterlineChartSeries = chartSeries;
            this.m_shaftCenterlinePlotOrigin = chartSeries.ShaftCenterlinePlotOrigin;
            this.m_bearingClearanceCircleDiameter = ((IShaftCenterlineSeries)chartSeries.Curve.Series).ShaftCenterlineSeriesConfiguration.BearingClearance;

            // The overlay must exist before DrawBearingCircle assigns points to it.
            this.InitializeBearingClearanceSeries();
            
            // Only the first ChartValueAxis is used; a plot with no value axis among its Y axes is
            // rejected with NotSupportedException.
            var valueAxis = this.m_shaftCenterlineChartSeries.Cartesian2DChart.YChartAxes.OfType<ChartValueAxis>().FirstOrDefault();
            if (valueAxis is null)
            {
                throw new NotSupportedException(StringTable.Get(16466));
            }
            this.m_shaftCenterlineYAxis = valueAxis.ValueAxis;

            this.DrawBearingCircle();
            this.RegisterShaftCenterlineChartSeriesEvents();
            this.RegisterShaftCenterlineChartYAxisEvents();
        }

        public override void Dispose()
        {
            try
            {
                // Handlers are removed first so that no event can redraw into the overlay while it
                // is being removed.
                this.UnregisterShaftCenterlineChartSeriesEvents();
                this.UnregisterShaftCenterlineChartYAxisEvents();

                if (this.m_bearingClearanceSeries is not null)
                {
                    // Removal and disposal run through the chart control's invoke helper; the
                    // field is cleared right after so a second Dispose skips this block.
                    this.InvokeInChartControl(() =>
                    {
                        this.LightningChart.ViewXY.FreeformPointLineSeries.Remove(this.m_bearingClearanceSeries);
                        _ = this.m_bearingClearanceSeries.Dispose();
                    });
                    this.m_bearingClearanceSeries = null;
                }

                // Any exception, including one from base.Dispose, is logged and not rethrown.
                base.Dispose();
            }
            catch (Exception exception)
            {
                LightningCartesian2DChartSeriesAdapterFloatBearingClearance._logger.Error(exception);
            }
        }

        private void InitializeBearingClearanceSeries()
        {
            lock (this.m_localSeriesLock)
            {
                this.InvokeInChartControl(() =>
                {
                    this.BeginUpdate();

                    try
                    {
                        // The overlay is bound to the view's first X and Y axes, has no markers
                        // and ignores user interaction, so only the black 1-pixel solid outline
                        // shows.
                        this.m_bearingClearanceSeries = new FreeformPointLineSeries(this.LightningViewXy, this.LightningViewXy.XAxes[0], this.LightningViewXy.YAxes[0])
                        {
                            Visible = true,
                            AllowUserInteraction = false,
                            Highlight = Highlight.None,
                            PointsVisible = false,
                            LineVisible = true,
                            LineStyle =
                            {
                                Color = Color.Black,
                                Width = 1,
                                Pattern = LinePattern.Solid
                            }
                        };

                        this.LightningViewXy.FreeformPointLineSeries.Add(this.m_bearingClearanceSeries);

                        LightningCartesian2DChartSeriesAdapterFloatBearingClearance._logger.Debug(StringTable.Get(18055));
                    }
                    catch (Exception exception)
                    {
                        // A failure is only logged, so the overlay field can remain null after
                        // construction.
                        LightningCartesian2DChartSeriesAdapterFloatBearingClearance._logger.Error(exception);
                    }
                    finally
                    {
                        this.EndUpdate();
                    }
                });
            }
        }

        private void ClearBearingCicle()
        {
            this.InvokeInChartControl(() =>
            {
                this.LightningChart.BeginUpdate();

                try
                {
                    // Removes the circle's points but keeps the series in the view, so a later
                    // DrawBearingCircle can refill it.
                    this.m_bearingClearanceSeries.Clear();
                }
                finally
                {
                    this.LightningChart.EndUpdate();
                }
            });
        }

        private void DrawBearingCircle()
        {
            // While the clearance is hidden nothing is computed; the visibility handler draws the
            // circle when it is switched back on.
            if (!this.m_shaftCenterlineChartSeries.BearingClearanceVisible)
            {
                return;
            }

            lock (this.m_localSeriesLock)
            {
                // The vertical gap dimension supplies the unit for the radius and the full-scale
                // range for Y; the horizontal gap supplies the full-scale range for X.
                var d = (ISeriesDimensionFloat)this.m_shaftCenterlineChartSeries.Curve.DataSeries[SeriesDimensionType.VerticalGap];
                var d2 = (ISeriesDimensionFloat)this.m_shaftCenterlineChartSeries.Curve.DataSeries[SeriesDimensionType.HorizontalGap];

                // start of circle point
                var bearingClearanceReference = this.m_bearingClearanceCircleDiameter.ConvertToReference().Value;
                // The diameter goes through the reference unit into the vertical gap's unit, then
                // is halved; for example a 200 diameter in that unit gives a radius of 100.
                var bearingClearance = d.Unit.ConvertFromReference(bearingClearanceReference) / 2;

                // origin estimation based on the shaft center plot mode 
                float origin;
                var fsdMin = 0f;
                var fsdMax = 0f;

                var fsdMin2 = 0f;
                var fsdMax2 = 0f;

                // Full display ranges are needed only in full-scale mode; otherwise the zero
                // defaults stay unused.
                if (this.m_shaftCenterlineYAxis.ValueMode == ValueMode.Fsd)
                {
                    this.m_shaftCenterlineChartSeries.Curve.DataSeries.GetFullDisplayRange<float>(d, d.Unit, d.Rectifier, null, out fsdMin, out fsdMax);
                    this.m_shaftCenterlineChartSeries.Curve.DataSeries.GetFullDisplayRange<float>(d2, d2.Unit, d2.Rectifier, null, out fsdMin2, out fsdMax2);
                }

                switch (this.m_shaftCenterlinePlotOrigin)
                {
                    // With radius 100, Bottom puts the centre at y = 100 so the circle spans 0 to
                    // 200, Top puts it at -100 spanning -200 to 0, and Centre spans -100 to 100.
                    case ShaftCenterlinePlotOrigin.Bottom:
                        //This tilts the circle downwards:
                        origin = bearingClearance;
                        break;
                    case ShaftCenterlinePlotOrigin.Centre:
                        origin = 0f;
                        break;
                    case ShaftCenterlinePlotOrigin.Top:
                        //This tilts the circle upwards:
                        origin = -bearingClearance;
                        break;
                    default:
                        throw new NotSupportedException($"{ StringTable.Get(16784) }{this.m_shaftCenterlinePlotOrigin}{ StringTable.Get(16848) }");
                }


                var numberOfSegments = 100;

                // One slot more than the segment count, so the last slot can repeat the first
                // point and close the outline.
                var points = new SeriesPoint[numberOfSegments + 1];

                // Go to each point in a circle and compute the value for this point
                for (var i = 0; i < (numberOfSegments); i++)
                {
                    // Steps evenly over a full turn; with 100 segments, i = 25 gives angle π/2, so
                    // x = 0 and y = radius + origin, the top of the circle.
                    var angle = i * 2 * Math.PI / numberOfSegments;
                    var x = bearingClearance * Math.Cos(angle);
                    var y = (bearingClearance * Math.Sin(angle)) + origin;

                    if (this.m_shaftCenterlineYAxis.ValueMode == ValueMode.Fsd)
                    {
                        //transform full scale gap value of the circle in the relative position of the Y axis
                        y = SeriesHelper.ComputeFsdValue((float)y, fsdMin, fsdMax);
                        // Each coordinate is mapped with the range of its own dimension: Y with
                        // the vertical gap range, X with the horizontal gap range.
                        x = SeriesHelper.ComputeFsdValue((float)x, fsdMin2, fsdMax2);
                    }
                    points[i] = new SeriesPoint(x, y);
                }

                // Once the circle is finished, reconnect it to the start
                points[numberOfSegments] = new SeriesPoint(points[0].X, points[0].Y);

                this.InvokeInChartControl(() =>
                {
                    this.LightningChart.BeginUpdate();

                    try
                    {
                        // The finished array replaces the overlay's points in one assignment
                        // inside a chart update.
                        this.m_bearingClearanceSeries.Points = points;
                        this.m_bearingClearanceSeries.InvalidateData();
                    }
                    finally
                    {
                        this.LightningChart.EndUpdate();
                    }
                });
            }
        }

        private void RegisterShaftCenterlineChartSeriesEvents()
        {
           // The handlers are removed again in UnregisterShaftCenterlineChartSeriesEvents, which
           // Dispose calls.
           this.m_shaftCenterlineChartSeries.BearingClearanceVisibleChanged += this.OnShaftCenterlineChartSeriesBearingClearanceVisibleChanged;
           this.m_shaftCenterlineChartSeries.ShaftCenterlinePlotOriginChanged += this.OnShaftCenterlineChartSeriesShaftCenterlinePlotOriginChanged;
        }

        private void UnregisterShaftCenterlineChartSeriesEvents()
        {
           this.m_shaftCenterlineChartSeries.BearingClearanceVisibleChanged -= this.OnShaftCenterlineChartSeriesBearingClearanceVisibleChanged;
           this.m_shaftCenterlineChartSeries.ShaftCenterlinePlotOriginChanged -= this.OnShaftCenterlineChartSeriesShaftCenterlinePlotOriginChanged;
        }

        private void RegisterShaftCenterlineChartYAxisEvents()
        {
            this.m_shaftCenterlineYAxis.ValueModeChanged += this.OnValueAxisValueModeChanged;
            this.m_shaftCenterlineYAxis.UnitChanged += this.OnGapUnitChanged;
        }

        private void UnregisterShaftCenterlineChartYAxisEvents()
        {
            this.m_shaftCenterlineYAxis.ValueModeChanged -= this.OnValueAxisValueModeChanged;
            this.m_shaftCenterlineYAxis.UnitChanged -= this.OnGapUnitChanged;
        }

        private void OnShaftCenterlineChartSeriesBearingClearanceVisibleChanged(ShaftCenterlineChartSeries shaftCenterlineChartSeries, EventArgs args)
        {
            if (shaftCenterlineChartSeries.BearingClearanceVisible)
            {
                // Showing recomputes the whole circle from current settings, while hiding only
                // clears the overlay's points.
                this.DrawBearingCircle();
            }
            else
            {
                this.ClearBearingCicle();
            }
        }

        private void OnGapUnitChanged(object sender, EventArgs eventArgs)
        {
            // Redraws so that the circle is recomputed with the current settings after the Y axis
            // unit changes.
            this.DrawBearingCircle();
        }

        private void OnValueAxisValueModeChanged(object sender, EventArgs eventArgs)
        {
            // Switching the axis between full-scale and direct values changes how every circle
            // point is computed, so the whole circle is redrawn.
            this.DrawBearingCircle();
        }

        private void OnShaftCenterlineChartSeriesShaftCenterlinePlotOriginChanged(ShaftCenterlineChartSeries sender, EventArgs args)
        {
            lock (this.m_localSeriesLock)
            {
                // The origin is stored and the circle redrawn under one lock; the nested lock in
                // DrawBearingCircle does not block because C# monitors are reentrant.
                this.m_shaftCenterlinePlotOrigin = sender.ShaftCenterlinePlotOrigin;
                this.DrawBearingCircle();
            }
        }
    }
}
