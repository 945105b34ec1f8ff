/*
 * Extends the hydro polar waveform adapter with one triangular event marker per probe on the
 * Lightning polar view. The constructor reads the probe angles from the curve's pole or angle
 * dimension and creates a marker for each, stored with that angle in a ProbeMarkerWrapper. When
 * points change, a marker moves to the point whose phase equals its stored angle, then its symbol
 * rotation and pixel offset are recomputed. Style, axis-unit, angle-origin, axis-direction and
 * amplitude-range events keep the markers in sync. Dispose detaches the handlers and removes the
 * markers from the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.EventMarkers;
using Arction.WinForms.Charting.Titles;
using Arction.WinForms.Charting.Views.ViewPolar;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Chart.Lightning;
using ch.AlraBex.Lantaria.Client.Plot.Hydro;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.Plot.Winform.Hydro.Lightning;

#region LightningHydroPolarWaveformLayerShapeChartSeriesAdapter
/// <summary>
/// Provides a Lightning version of the <see cref="LightningHydroPolarWaveformChartSeriesAdapter"/>
/// that displays the probe marks.
/// </summary>
/// <seealso cref="LightningHydroPolarWaveformChartSeriesAdapter" />
public class LightningHydroPolarWaveformLayerShapeChartSeriesAdapter : LightningHydroPolarWaveformChartSeriesAdapter
{
    #region Constants
    /// <summary>
    /// Width also sets the offset distance: PROBE_MARKER_WIDTH / 2 is integer division, giving 3.
    /// </summary>
    private const int PROBE_MARKER_WIDTH = 6;
    private const int PROBE_MARKER_HEIGHT = 15;
    #endregion

    #region Fields
    private static readonly Logger _logger = LoggerProvider.GetLogger("LOGGER_NAME");
    /// <summary>
    /// Kept so Dispose can unsubscribe from the same axis instance it subscribed to.
    /// </summary>
    private readonly AngularValueAxis _angularValueAxis;
    /// <summary>
    /// Holds one entry per marker, in the order of the angle values that created them;
    /// PopulateProbeMarkersList relies on that order.
    /// </summary>
    private readonly List<ProbeMarkerWrapper> _probeMarkerWrappers = new();
    #endregion

    #region Constructors
    public LightningHydroPolarWaveformLayerShapeChartSeriesAdapter(PolarWaveformChartSeries baseSeries)
        : base(baseSeries)
    {
        // This cast throws InvalidCastException if the angular chart axis is some other type, and
        // the adapter is then never built.
        this._angularValueAxis = (AngularValueAxis)baseSeries.PolarChart.AngularChartAxis.Axis;

        // Markers are created before the handlers are attached, so the first event already finds a
        // populated list.
        InitializeProbeMarkerWrappers();

        this.RegisterAxisEvents();
        this.RegisterStyleChanged();
    }
    #endregion

    #region Methods [DalneTorLibraryInternal]
    /// <inheritdoc />
    public override void Dispose()
    {
        // Each stage has its own try/catch, so a failing unsubscribe or marker removal is logged
        // and base.Dispose still runs in the finally block.
        try
        {
            this.UnregisterAxisEvents();
            this.UnregisterStyleChanged();

            // With no chart, the markers are left in the list and are not removed from any view.
            if (this.ChartSeries?.Chart != null)
            {
                InvokeInChartControlWithBeginEndUpdate(() =>
                {
                    try
                    {
                        this.ClearProbeMarkerWrappers();
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                    }
                });
            }
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
        }
        finally
        {
            try
            {
                base.Dispose();
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }
    }
    #endregion

    #region Methods [protected]
    /// <summary>
    /// An invalid amplitude range removes all markers. A valid one recreates them only if the list
    /// is empty, so repeated valid ranges never duplicate them.
    /// </summary>
    protected override void HandlePolarAmplitudeCircular2DAxisAdapterRangeApplied()
    {
        base.HandlePolarAmplitudeCircular2DAxisAdapterRangeApplied();

        if (this.PolarAmplitudeCircular2DAxisAdapter.ValueAxis.Range.IsValid)
        {
            if (this._probeMarkerWrappers.Count == 0)
            {
                this.InitializeProbeMarkerWrappers();
            }

            // This calls the base implementation, not this class's override, so marker positions
            // are not recomputed on this path.
            base.HandlePointsChanged();
        }
        else
        {
            this.ClearProbeMarkerWrappers();
        }
    }

    /// <summary>
    /// The base adapter updates the curve first; marker placement then reads the curve's series
    /// values.
    /// </summary>
    protected override void HandlePointsChanged()
    {
        base.HandlePointsChanged();

        InvokeInChartControlWithBeginEndUpdate(() =>
        {
            // If the curve's series is not an ISeries1Index, the lambda returns and neither
            // positions nor symbol angles are updated.
            var self = this.PolarWaveformChartSeries.Curve.Series as ISeries1Index;

            if (self is null)
            {
                return;
            }

            // The dimension's value mode chooses between engineering-unit values and FSD values.
            // Any other mode throws NotSupportedException inside the chart update.
            var angularValues = this.PolarWaveformChartSeries.AngularCurveDimension.ValueMode switch
            {
                ValueMode.EngineeringUnits => self.GetValues<Single>(this.PolarWaveformChartSeries.AngularCurveDimension.SeriesDimension),
                ValueMode.Fsd => self.GetFsdValues(this.PolarWaveformChartSeries.AngularCurveDimension.SeriesDimension),
                _ => throw new NotSupportedException($"Unsupported value mode {this.PolarWaveformChartSeries.AngularCurveDimension.ValueMode}")
            };
            var radialValues = this.PolarWaveformChartSeries.RadialCurveDimension.ValueMode switch
            {
                ValueMode.EngineeringUnits => self.GetValues<Single>(this.PolarWaveformChartSeries.RadialCurveDimension.SeriesDimension),
                ValueMode.Fsd => self.GetFsdValues(this.PolarWaveformChartSeries.RadialCurveDimension.SeriesDimension),
                _ => throw new NotSupportedException($"Unsupported value mode {this.PolarWaveformChartSeries.RadialCurveDimension.ValueMode}")
            };
            // Points are paired by index, so radialValues needs at least as many entries as
            // angularValues or the lookup throws.
            var pointsToDisplay = Enumerable.Range(0, angularValues.Length).Select(i => new LantariaPolarValue(radialValues[i], angularValues[i])).ToArray();

            // The matching loop runs over every point for every marker. A marker matches only when
            // its stored Value exactly equals the point's phase as a float. Example: a wrapper
            // with Value 90 and a point with phase 90 and amplitude 2.5 gets amplitude
            // InvertAmplitudeIfNeeded(2.5) and angle ConvertAngularModelValueToDegrees(90). The
            // break moves only the first matching wrapper for a point, and a later point with the
            // same phase overwrites the earlier placement.
            for (var pointIndex = 0; pointIndex < pointsToDisplay.Length; pointIndex++)
            {
                foreach (var probeMarkerWrapper in this._probeMarkerWrappers)
                {
                    if (probeMarkerWrapper.Value.Equals(pointsToDisplay[pointIndex].Phase))
                    {
                        var angle = pointsToDisplay[pointIndex].Phase;
                        var radius = pointsToDisplay[pointIndex].Amplitude;
                        probeMarkerWrapper.ProbeMarker.Amplitude = this.PolarAmplitudeCircular2DAxisAdapter.InvertAmplitudeIfNeeded(radius);
                        probeMarkerWrapper.ProbeMarker.AngleValue = this.LightningPolarAngularCircular2DAxisAdapter.ConvertAngularModelValueToDegrees(angle);

                        break;
                    }
                }
            }

            // Symbol rotation and offset depend on the new AngleValue, so they are recomputed
            // after every position update.
            this.UpdateProbeMarkersAngles();
        });
    }

    protected override void HandleStyleChanged()
    {
        base.HandleStyleChanged();
        this.ApplyProbeMarkersSeriesStyle();
    }
    #endregion

    #region Methods [private]
    /// <summary>
    /// Each marker takes the curve colour and follows the series' visibility, so hiding the series
    /// also hides its probe marks.
    /// </summary>
    private void ApplyProbeMarkersSeriesStyle()
    {
        InvokeInChartControlWithBeginEndUpdate(() =>
        {
            foreach (var groupedAngleMarker in this._probeMarkerWrappers.Select(s => s.ProbeMarker))
            {
                groupedAngleMarker.Symbol.Color1 = this.PolarWaveformChartSeries.Style.CurveColor;
                groupedAngleMarker.Visible = this.PolarWaveformChartSeries.Visible;
            }

        });
    }

    /// <summary>
    /// Refreshes the stored angles after an axis unit change without recreating markers. It assigns
    /// values in list order and does nothing when the count of angle values no longer matches the
    /// marker count.
    /// </summary>
    private void PopulateProbeMarkersList()
    {
        var angleValues = this.GetAngleValues();

        if (angleValues.Length != this._probeMarkerWrappers.Count)
        {
            // The probe ids need to be re-populated properly
            return;
        }

        var currentProbeMarkerWrapper = 0;

        foreach (var probeMarkerWrappers in this._probeMarkerWrappers)
        {
            probeMarkerWrappers.Value = angleValues[currentProbeMarkerWrapper++];
        }
    }

    /// <summary>
    /// Reads the probe angles from whichever dimension the polar chart uses, Pole or Angle; any
    /// other dimension type throws NotSupportedException. An empty array results when the curve's
    /// series is not an ISeries1Index, so no markers are created.
    /// </summary>
    private float[] GetAngleValues()
    {
        var self = this.PolarWaveformChartSeries.Curve.Series as ISeries1Index;

        if (self is null)
        {
            return Array.Empty<Single>();
        }


        float[] values;

        if (this.PolarWaveformChartSeries.PolarChart.SeriesDimensionType.Equals(SeriesDimensionType.Pole))
        {
            values = self.GetValues<Single>(this.PolarWaveformChartSeries.Curve.DataSeries[SeriesDimensionType.Pole]);
        }
        else if (this.PolarWaveformChartSeries.PolarChart.SeriesDimensionType.Equals(SeriesDimensionType.Angle))
        {
            values = self.GetValues<Single>(this.PolarWaveformChartSeries.Curve.DataSeries[SeriesDimensionType.Angle]);
        }
        else
        {
            throw new NotSupportedException("Unsupported Hydro dimensions type: " + this.PolarWaveformChartSeries.PolarChart.SeriesDimensionType.Name);
        }

        return values;
    }

    /// <summary>
    /// Appends one marker per angle value without clearing the list first. Callers therefore invoke
    /// it only when the list is empty: once in the constructor, and again after a clear. Markers
    /// start at amplitude 0 and angle 0 until HandlePointsChanged places them.
    /// </summary>
    private void InitializeProbeMarkerWrappers()
    {
        InvokeInChartControlWithBeginEndUpdate(() =>
        {
            var probeMarkersValue = this.GetAngleValues();

            for (var markerIndex = 0; markerIndex < probeMarkersValue.Length; markerIndex++)
            {
                var angleMarker = new PolarEventMarker(this.LightningChart.ViewPolar, this.LightningAmplitudeAxis, new PointShapeStyle(this.LightningChart), 0, 0, new EventMarkerTitle(this.LightningChart), new PointInt(0, 0));
                angleMarker.Symbol.Height = PROBE_MARKER_HEIGHT;
                angleMarker.Symbol.Width = PROBE_MARKER_WIDTH;
                angleMarker.Symbol.Shape = Shape.TriangleLeftPointing;
                angleMarker.Symbol.GradientFill = GradientFillPoint.Solid;
                // The marker may be drawn outside the graph area; its label is hidden and user
                // interaction is turned off.
                angleMarker.ClipInsideGraph = false;
                angleMarker.Label.Visible = false;
                angleMarker.AllowUserInteraction = false;

                var probeMarkerInfo = new ProbeMarkerWrapper(probeMarkersValue[markerIndex], angleMarker);
                this._probeMarkerWrappers.Add(probeMarkerInfo);
                this.LightningChart.ViewPolar.Markers.Add(angleMarker);
            }

            // New markers pick up the current curve colour and visibility straight away instead of
            // waiting for a style event.
            this.ApplyProbeMarkersSeriesStyle();
        });
    }

    private void ClearProbeMarkerWrappers()
    {
        // Each marker is removed from the view before the list is emptied, so no marker stays on
        // the chart without a wrapper.
        this._probeMarkerWrappers.ForEach(pmw => this.LightningChart.ViewPolar.Markers.Remove(pmw.ProbeMarker));
        this._probeMarkerWrappers.Clear();
    }

    /// <summary>
    /// Rotates each triangle to its absolute angle and shifts it 3 pixels, half the marker width,
    /// along that direction. For example, at 0° the offset is X = -3, Y = 0. At 90° it is X = 0, Y
    /// = 3. At 45°, 3·0.707 ≈ 2.12 truncates, giving X = -2, Y = 2.
    /// </summary>
    private void UpdateProbeMarkersAngles()
    {
        InvokeInChartControlWithBeginEndUpdate(() =>
        {
            foreach (var probeMarkerWrapper in this._probeMarkerWrappers)
            {
                var angleMarker = probeMarkerWrapper.ProbeMarker;
                // AngleValue already holds degrees, set by HandlePointsChanged through
                // ConvertAngularModelValueToDegrees.
                var dataAngle = angleMarker.AngleValue;

                // Parameter is in [°]
                var angleDeg = this.LightningPolarAngularCircular2DAxisAdapter.GetAbsoluteAngle(dataAngle);

                angleMarker.Symbol.Angle = (float)angleDeg;
                angleMarker.Offset.X = -(int)(Math.Cos((angleDeg * 2 * Math.PI) / 360) * (PROBE_MARKER_WIDTH / 2));
                angleMarker.Offset.Y = (int)(Math.Sin((angleDeg * 2 * Math.PI) / 360) * (PROBE_MARKER_WIDTH / 2));
            }
        });
    }

    /// <summary>
    /// Each subscription here has a matching removal in UnregisterAxisEvents, which Dispose calls.
    /// </summary>
    private void RegisterAxisEvents()
    {
        this._angularValueAxis.UnitChanged += OnAngularValueAxisUnitChanged;
        this.LightningPolarAngularCircular2DAxisAdapter.AngleOriginChanged += OnLightningPolarAngularCircular2DAxisAdapterAngleOriginChanged;
        this.LightningPolarAngularCircular2DAxisAdapter.AxisReversedChanged += this.OnLightningPolarAngularCircular2DAxisAdapterAxisReversedChanged;
    }

    private void UnregisterAxisEvents()
    {
        this._angularValueAxis.UnitChanged -= OnAngularValueAxisUnitChanged;
        this.LightningPolarAngularCircular2DAxisAdapter.AngleOriginChanged -= OnLightningPolarAngularCircular2DAxisAdapterAngleOriginChanged;
        this.LightningPolarAngularCircular2DAxisAdapter.AxisReversedChanged -= this.OnLightningPolarAngularCircular2DAxisAdapterAxisReversedChanged;
    }

    private void RegisterStyleChanged()
    {
        this.PolarWaveformChartSeries.Style.StyleChanged += OnCurveBasedChartSeriesStyleChanged;
    }

    private void UnregisterStyleChanged()
    {
        this.PolarWaveformChartSeries.Style.StyleChanged -= OnCurveBasedChartSeriesStyleChanged;
    }

    private void OnCurveBasedChartSeriesStyleChanged(Object sender, EventArgs eventArgs)
    {
        this.ApplyProbeMarkersSeriesStyle();
    }

    /// <summary>
    /// Only the stored match values change here; marker positions update on the next points change.
    /// </summary>
    private void OnAngularValueAxisUnitChanged(Object sender, EventArgs eventArgs)
    {
        this.PopulateProbeMarkersList();
    }

    private void OnLightningPolarAngularCircular2DAxisAdapterAxisReversedChanged(LightningPolarAngularCircular2DAxisAdapter sender, EventArgs args)
    {
        this.UpdateProbeMarkersAngles();
    }

    private void OnLightningPolarAngularCircular2DAxisAdapterAngleOriginChanged(LightningPolarAngularCircular2DAxisAdapter sender, EventArgs args)
    {
        this.UpdateProbeMarkersAngles();
    }
    #endregion

    #region Nested Types
    /// <summary>
    /// A wrapper class that contains the hydro probe ID and the corresponding
    /// probe marker.
    /// </summary>
    private class ProbeMarkerWrapper
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="LightningHydroPolarWaveformLayerShapeChartSeriesAdapter.ProbeMarkerWrapper" /> class.
        /// </summary>
        /// <param name="value">The probe value.</param>
        /// <param name="probeMarker">The probe marker.</param>
        public ProbeMarkerWrapper(float value, PolarEventMarker probeMarker)
        {
            this.Value = value;
            this.ProbeMarker = probeMarker;
        }
        #endregion

        #region Properties

        /// <summary>
        /// The probe angle read from the chart's Pole or Angle dimension, compared for exact
        /// equality with a point's phase to find where the marker belongs.
        /// </summary>
        public float Value { get; set; }

        /// <summary>
        /// The probe marker.
        /// </summary>
        public PolarEventMarker ProbeMarker { get; }
        #endregion
    }
    #endregion
}
#endregion
