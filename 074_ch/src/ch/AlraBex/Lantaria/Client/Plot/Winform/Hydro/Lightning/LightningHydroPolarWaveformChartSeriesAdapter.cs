/*
 * Draws a best-fit circle and a star marker at its center on a polar waveform chart, on top of
 * what the base polar adapter draws, for hydro series whose configuration carries poles. The
 * constructor creates both chart objects, hooks the angular axis UnitChanged event and computes
 * the first circle. Later point changes, radial range applications and angular unit changes all
 * recompute it through RefreshBestFitCircle. That method turns eccentricity and average gap into
 * display values, builds the circle in Cartesian space and converts each point back to polar
 * coordinates. Dispose unhooks the event and removes both objects before disposing the base.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.EventMarkers;
using Arction.WinForms.Charting.SeriesPolar;
using Arction.WinForms.Charting.Titles;
using Arction.WinForms.Charting.Views.ViewPolar;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Chart.Lightning;
using ch.AlraBex.Lantaria.Client.Plot.Hydro;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.SeriesConfiguration;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Plot.Winform.Hydro.Lightning
{
    public class LightningHydroPolarWaveformChartSeriesAdapter : LightningPolarWaveformChartSeriesAdapter
    {
        #region Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LightningHydroPolarWaveformChartSeriesAdapter));

        /// <summary>
        /// Dashed circle and its center star, created once in InitializeLightningObjects,
        /// recomputed on each refresh and removed from the polar view in Dispose.
        /// </summary>
        private PointLineSeriesPolar _bestFitCircleSeries;
        private PolarEventMarker _bestFitCircleCenterMarker;

        /// <summary>
        /// Kept so the UnitChanged handler can be detached in Dispose from the same axis it was
        /// attached to.
        /// </summary>
        private readonly AngularValueAxis _angularValueAxis;

        #endregion

        #region Constructors

        public LightningHydroPolarWaveformChartSeriesAdapter(PolarWaveformChartSeries baseSeries) : base(baseSeries)
        {
            // The cast throws InvalidCastException if the chart's angular axis is not an
            // AngularValueAxis.
            _angularValueAxis = (AngularValueAxis)baseSeries.PolarChart.AngularChartAxis.Axis;

            // Runs before the refresh below, since RefreshBestFitCircle writes into the marker and
            // series that this call creates.
            InitializeLightningObjects();

            RegisterAngularAxisEvents();
            RefreshBestFitCircle();
        }

        #endregion

        public override void Dispose()
        {
            try
            {
                // Detaching first stops a unit change from refreshing the circle while it is being
                // removed.
                UnregisterAngularAxisEvents();
                // Removal is skipped when the series is no longer attached to a chart, and each
                // failure is only logged, so the finally block still reaches base.Dispose.
                if (ChartSeries?.Chart != null)
                {
                    InvokeInChartControlWithBeginEndUpdate(() =>
                    {
                        try
                        {
                            LightningChart.ViewPolar.Markers.Remove(_bestFitCircleCenterMarker);
                            LightningChart.ViewPolar.PointLineSeries.Remove(_bestFitCircleSeries);
                        }
                        catch (Exception e)
                        {
                            _logger.Error(e);
                        }
                    });
                }
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
            finally
            {
                // base.Dispose runs even if removal failed, and its own failure is also only
                // logged.
                try
                {
                    base.Dispose();
                }
                catch (Exception e)
                {
                    _logger.Error(e);
                }
            }
        }

        /// <summary>
        /// Base style handling runs first, then the circle and marker are recolored from the
        /// updated curve style.
        /// </summary>
        protected override void HandleStyleChanged()
        {
            base.HandleStyleChanged();
            ApplyStyle();
        }

        protected override void HandlePolarAmplitudeCircular2DAxisAdapterRangeApplied()
        {
            // An invalid radial range leaves nothing to measure the circle against, so the marker
            // is hidden and the circle emptied. When the range becomes valid again, only the
            // marker visibility is reset here; the circle series keeps its own flag.
            if (PolarAmplitudeCircular2DAxisAdapter.ValueAxis.Range.IsValid)
            {
                RefreshBestFitCircle();
                _bestFitCircleCenterMarker.Visible = PolarWaveformChartSeries.Visible;
            }
            else
            {
                _bestFitCircleCenterMarker.Visible = false;
                _bestFitCircleSeries.Clear();
            }
        }

        /// <summary>
        /// New points may carry a new eccentricity and average gap, so the circle is recomputed.
        /// </summary>
        protected override void HandlePointsChanged()
        {
            RefreshBestFitCircle();
        }

        /// <summary>
        /// The marker takes the curve color and the circle a lighter shade of it, and both follow
        /// the series visibility.
        /// </summary>
        private void ApplyStyle()
        {
            _bestFitCircleCenterMarker.Symbol.Color1 = PolarWaveformChartSeries.Style.CurveColor;
            _bestFitCircleCenterMarker.Visible = PolarWaveformChartSeries.Visible;
            _bestFitCircleSeries.LineStyle.Color = PolarWaveformChartSeries.Style.CurveColor.GetLighterColor();
            _bestFitCircleSeries.Visible = PolarWaveformChartSeries.Visible;
        }

        private void RefreshBestFitCircle()
        {
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                IHydroSeries dataItem = PolarWaveformChartSeries.Curve.Series as IHydroSeries;
                // Leaves the circle unchanged when the data item is not a hydro series with a pole
                // configuration, or when either axis is missing.
                if (dataItem?.SeriesConfiguration is not ISeriesConfigurationWithPole seriesConfigurationWithPoles)
                {
                    return;
                }

                if ((PolarWaveformChartSeries.RadialCurveDimension.ValueAxis == null) || (PolarWaveformChartSeries.AngularCurveDimension.ValueAxis == null))
                {
                    return;
                }

                // A distance r from the plot center is drawn at amplitude Max − r, so the center
                // sits at range max minus eccentricity. With Max 10 and eccentricity 2, the marker
                // is drawn at amplitude 8.
                float eccentricityAmplitudeForDisplay = ConvertDataItemAmplitudeValueForDisplay(dataItem.Eccentricity.Amplitude);
                float eccentricityPhaseCompensated = dataItem.Eccentricity.Phase;
                IReadOnlyFloatRange displayRange = PolarWaveformChartSeries.RadialCurveDimension.ValueAxis.Range;
                float offsetPointFullRangeAmplitude = displayRange.Max - eccentricityAmplitudeForDisplay;

                float phaseOffset = 0;
                if (PolarWaveformChartSeries.AngularCurveDimension.SeriesDimensionType.Equals(SeriesDimensionType.Pole))
                {
                    // phaseShift is the angular width of one pole: positive for clockwise
                    // numbering, negative otherwise.
                    float phaseShift = 2 * (float)Math.PI / seriesConfigurationWithPoles.PoleCount;
                    if (seriesConfigurationWithPoles.PolesNumerotationDirection != RotationDirection.Clockwise)
                    {
                        phaseShift = -phaseShift;
                    }

                    // phaseOffset rotates the picture according to the pole with the minimum gap.
                    // For example, with 4 poles clockwise the shift is π/2; a minimum gap at angle
                    // π/2 on pole 1 gives π/2 − π/2 − (0 + π/4) = −π/4.
                    phaseOffset = dataItem.MinimumGapValueAngle - (float)Math.PI / 2;
                    phaseOffset -= (dataItem.MinimumGapValuePoleNumber - 1) * phaseShift + 0.5f * phaseShift;
                    // The marker angle is the compensated eccentricity phase expressed as a pole
                    // value.
                    eccentricityPhaseCompensated = ConvertReferenceAngleToPoleValue(eccentricityPhaseCompensated - phaseOffset, seriesConfigurationWithPoles.PoleCount, seriesConfigurationWithPoles.PolesNumerotationDirection);
                }
                else
                {
                    // Without poles, phaseOffset stays 0 and the phase is only converted from
                    // radians in the reference convention into the dimension's convention and
                    // unit.
                    PhysicalValue value = new AngleValue(eccentricityPhaseCompensated, SystemUnitsProvider.Units.Radian, AngleConvention.ReferenceConvention).ConvertTo(PolarWaveformChartSeries.AngularCurveDimension.AngleConvention).ConvertTo(PolarWaveformChartSeries.AngularCurveDimension.Unit);
                    eccentricityPhaseCompensated = value.Value;
                }

                // Both marker coordinates pass through the axis adapters, so the marker uses the
                // same scale as the curve, including an inverted amplitude axis.
                _bestFitCircleCenterMarker.Amplitude = PolarAmplitudeCircular2DAxisAdapter.InvertAmplitudeIfNeeded(offsetPointFullRangeAmplitude);
                _bestFitCircleCenterMarker.AngleValue = LightningPolarAngularCircular2DAxisAdapter.ConvertAngularModelValueToDegrees(eccentricityPhaseCompensated);

                float averageGapValueForDisplay = ConvertDataItemAmplitudeValueForDisplay(dataItem.AverageGapValue);
                // Cartesian center of the circle, using the same phase − phaseOffset as the marker
                // so that circle and marker stay aligned.
                double offsetPointX = eccentricityAmplitudeForDisplay * Math.Cos(dataItem.Eccentricity.Phase - phaseOffset);
                double offsetPointY = eccentricityAmplitudeForDisplay * Math.Sin(dataItem.Eccentricity.Phase - phaseOffset);

                List<PolarSeriesPoint> currentSeriesPoints = new();
                // Samples the circle every 0.02π radians, about 100 points. The radius is Max −
                // average gap, so under the Max − distance mapping a circle with no eccentricity
                // is drawn at exactly the average gap amplitude.
                for (double theta = 0; theta < 2 * Math.PI; theta += 0.02 * Math.PI)
                {
                    double x = (displayRange.Max - averageGapValueForDisplay) * Math.Cos(theta) + offsetPointX;
                    double y = (displayRange.Max - averageGapValueForDisplay) * Math.Sin(theta) + offsetPointY;
                    currentSeriesPoints.Add(GetBestFitCircleCartesianPoint((float)x, (float)y, seriesConfigurationWithPoles));
                }

                // Replaces all previous points of the circle at once.
                _bestFitCircleSeries.Points = currentSeriesPoints.ToArray();
            });
        }

        /// <summary>
        /// Turns a raw amplitude into the radial display value. Engineering units convert from the
        /// reference unit and re-rectify when the dimension's rectifier differs from the preferred
        /// one. Fsd uses the dimension's full-scale computation. Any other mode throws
        /// NotSupportedException, which escapes the refresh.
        /// </summary>
        private float ConvertDataItemAmplitudeValueForDisplay(float amplitude)
        {
            switch (PolarWaveformChartSeries.RadialCurveDimension.ValueMode)
            {
                case ValueMode.EngineeringUnits:
                    {
                        float radialValue = PolarWaveformChartSeries.RadialCurveDimension.ValueAxis.Unit.ConvertFromReference(amplitude);
                        if ((PolarWaveformChartSeries.RadialCurveDimension.SeriesDimensionFloat.PreferredRectifier != null)
                            && (PolarWaveformChartSeries.RadialCurveDimension.Rectifier != null)
                            && !(PolarWaveformChartSeries.RadialCurveDimension.SeriesDimensionFloat.PreferredRectifier.Equals(PolarWaveformChartSeries.RadialCurveDimension.Rectifier)))
                        {
                            radialValue = PolarWaveformChartSeries.RadialCurveDimension.SeriesDimensionFloat.PreferredRectifier.ConvertTo(PolarWaveformChartSeries.RadialCurveDimension.Rectifier, radialValue);
                        }

                        return radialValue;
                    }
                case ValueMode.Fsd:
                    {
                        return PolarWaveformChartSeries.RadialCurveDimension.SeriesDimensionFloat.ComputeFsdValueFromRawValue(amplitude);
                    }
                default:
                    {
                        throw new NotSupportedException($"{PolarWaveformChartSeries.RadialCurveDimension.ValueMode}");
                    }
            }
        }

        /// <summary>
        /// Creates the marker and circle once and adds them to the polar view on the base adapter's
        /// amplitude axis. ClipInsideGraph is off so they can draw beyond the graph area, and user
        /// interaction is disabled. The star is rotated 45 degrees unless the data type is rotor.
        /// </summary>
        private void InitializeLightningObjects()
        {
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                // the best fit circle center marker
                PolarEventMarker polarEventMarker = new(LightningChart.ViewPolar, LightningAmplitudeAxis, new PointShapeStyle(LightningChart), 0, 0, new EventMarkerTitle(LightningChart), new PointInt(0, 0))
                {
                    Symbol =
                    {
                        Height = 23,
                        Width = 23,
                        Shape = Shape.SolidStar,
                        GradientFill = GradientFillPoint.No,
                        Angle = (PolarWaveformChartSeries.Curve.DataSeries.DataType == DataType.Rotor) ? 0 : 45
                    },
                    ClipInsideGraph = false,
                    Label =
                    {
                        Visible = false,
                    },
                    AllowUserInteraction = false,
                };
                _bestFitCircleCenterMarker = polarEventMarker;
                LightningChart.ViewPolar.Markers.Add(_bestFitCircleCenterMarker);

                // the best fit circle
                PointLineSeriesPolar pointLineSeriesPolar = new(LightningChart.ViewPolar, LightningAmplitudeAxis)
                {
                    PointsVisible = false,
                    AllowUserInteraction = false,
                    LineStyle =
                    {
                        Width = PolarWaveformChartSeries.Style.CurveWidth,
                        Pattern = LinePattern.Dash_3_2,
                    },
                    ClipInsideGraph = false,
                };
                _bestFitCircleSeries = pointLineSeriesPolar;
                LightningChart.ViewPolar.PointLineSeries.Add(_bestFitCircleSeries);

                // finally apply style
                ApplyStyle();
            });
        }

        /// <summary>
        /// Inverse of the Cartesian construction: the distance from the origin becomes Max −
        /// distance, and the Atan2 angle is shifted into [0, 2π) before conversion to a pole value
        /// or to the dimension's convention and unit. For example, (0, −1) gives −π/2, which is
        /// shifted to 3π/2.
        /// </summary>
        private PolarSeriesPoint GetBestFitCircleCartesianPoint(float x, float y, ISeriesConfigurationWithPole seriesConfiguration)
        {
            double computedAmplitude = PolarWaveformChartSeries.RadialCurveDimension.ValueAxis.Range.Max - Math.Sqrt(x * x + y * y);
            double angle = Math.Atan2(y, x);

            if (angle < 0)
            {
                angle += 2 * (float)Math.PI;
            }

            float computedAngularValue;

            if (PolarWaveformChartSeries.AngularCurveDimension.SeriesDimensionType.Equals(SeriesDimensionType.Pole))
            {
                computedAngularValue = ConvertReferenceAngleToPoleValue((float)angle, seriesConfiguration.PoleCount, seriesConfiguration.PolesNumerotationDirection);
            }
            else
            {
                PhysicalValue referenceValue = new AngleValue((float)angle, SystemUnitsProvider.Units.Radian, AngleConvention.ReferenceConvention).ConvertTo(PolarWaveformChartSeries.AngularCurveDimension.AngleConvention);
                computedAngularValue = referenceValue.ConvertValueTo(PolarWaveformChartSeries.AngularCurveDimension.Unit);
            }

            PolarSeriesPoint seriesPoint = new(LightningPolarAngularCircular2DAxisAdapter.ConvertAngularModelValueToDegrees(computedAngularValue), PolarAmplitudeCircular2DAxisAdapter.InvertAmplitudeIfNeeded(computedAmplitude));

            return seriesPoint;
        }

        /// <summary>
        /// Maps a radian angle to a fractional pole position. A full turn spans poleCount poles,
        /// offset by a quarter turn, mirrored for non-clockwise numbering, then shifted by half a
        /// pole. With 4 poles and angle π this gives 1.5 clockwise and −0.5 otherwise; the result
        /// is not wrapped into a range.
        /// </summary>
        private static float ConvertReferenceAngleToPoleValue(float referenceAngle, int poleCount, RotationDirection numerotationDirection)
        {
            float polarSeriesAngleValue = (float)(referenceAngle / (2d * Math.PI)) * poleCount;

            if (numerotationDirection == RotationDirection.Clockwise)
            {
                polarSeriesAngleValue -= poleCount / 4f;
            }
            else
            {
                polarSeriesAngleValue = (poleCount / 4f) - polarSeriesAngleValue;
            }

            polarSeriesAngleValue += 0.5f;
            return polarSeriesAngleValue;
        }

        private void RegisterAngularAxisEvents()
        {
            _angularValueAxis.UnitChanged += OnAngularValueAxisUnitChanged;
        }

        private void UnregisterAngularAxisEvents()
        {
            _angularValueAxis.UnitChanged -= OnAngularValueAxisUnitChanged;
        }

        /// <summary>
        /// A unit change alters how angles are converted, so the circle and marker are recomputed.
        /// </summary>
        private void OnAngularValueAxisUnitChanged(object sender, EventArgs eventArgs)
        {
            RefreshBestFitCircle();
        }
    }
}
