/*
 * Adapts the angular axis of a polar waveform chart, adding a pole unit on top of the inherited
 * degree handling. When the axis unit is Pole, model values map linearly onto 0 to 360 degrees
 * over a range taken from the pole limits of the plot's series configurations. In that unit, the
 * built-in angular grid is replaced by one radial line and two markers per whole pole. Initialize
 * computes the range before subscribing to unit and dimension events; those events and angle
 * origin changes rebuild the pole grid, and Dispose removes it. The pole items are kept in a list
 * so that each rebuild can first remove the previous set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.SeriesPolar;
using Arction.WinForms.Charting.Titles;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.SeriesConfiguration;
using ch.AlraBex.Lantaria.Common.Configuration;
using static ch.AlraBex.Lantaria.SystemUnitsProvider;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public class LightningPolarAngularCircular2DPolarWaveformAxisAdapter : LightningPolarAngularCircular2DAxisAdapter
    {
        /// <summary>
        /// Pads the pole range by half a unit on each side. Config poles 1 to 4 give a range of 0.5
        /// to 4.5, so pole 1 maps to 45 degrees and pole 4 to 315; without the padding they would
        /// land on 0 and 360.
        /// </summary>
        private const float POLE_OFFSET = 0.5f;
        /// <summary>
        /// Radius of the offset applied to each pole tick marker, which carries the pole number
        /// text. It shifts the text away from the rim along the pole's angle.
        /// </summary>
        private const double POLE_GRID_ANGULAR_LABELS_DISTANCE = 18;

        private static readonly AngleConvention _usedAngleConvention = AngleConventions.PolarWaveform;

        /// <summary>
        /// Current pole range in model units. Both fields start at zero and are set by
        /// UpdatePoleAxisRange, which Initialize calls before the conversions rely on them.
        /// </summary>
        private float _poleAxisRangeMin;
        private float _poleAxisRangeMax;

        /// <summary>
        /// Pole grid series and markers currently on the chart, kept so that
        /// ClearPolesGridAngularItems removes exactly what the last rebuild added.
        /// </summary>
        private readonly List<GridAngularItem> _polesGridAngularItems = new List<GridAngularItem>();

        public LightningPolarAngularCircular2DPolarWaveformAxisAdapter(ChartCircular2DAngularAxis chartAxis, PolarWaveformChart polarWaveformChart)
            : base(chartAxis, polarWaveformChart)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            // The range is computed before the events are registered. Because both fields start at
            // zero, any nonzero range found here triggers the first grid build.
            UpdatePoleAxisRange();
            RegisterAxisEvents();
        }

        public override void Dispose()
        {
            // Pole grid items are removed from the chart before the events are unhooked and the
            // base adapter is disposed.
            ClearPolesGridAngularItems();
            UnregisterAxisEvents();
            base.Dispose();
        }

        public override double ConvertAngularModelValueToDegrees(double value)
        {
            if (AngularValueAxis.Unit == SystemUnitsProvider.Units.Pole)
            {
                // Linear map over the pole range: with 0.5 to 4.5, pole 2 gives (2 - 0.5) * 360 /
                // 4 = 135 degrees. The half-unit padding keeps the divisor at least 1 whenever the
                // maximum config pole is not below the minimum.
                return (value - _poleAxisRangeMin) * 360 / (_poleAxisRangeMax - _poleAxisRangeMin);
            }
            return base.ConvertAngularModelValueToDegrees(value);
        }

        public override double ConvertDegreesToAngularModelValue(double value)
        {
            if (AngularValueAxis.Unit == SystemUnitsProvider.Units.Pole)
            {
                // Inverse of the pole mapping: 135 degrees over 0.5 to 4.5 gives 135 * 4 / 360 +
                // 0.5 = 2.
                return value * (_poleAxisRangeMax - _poleAxisRangeMin) / 360 + _poleAxisRangeMin;
            }
            return base.ConvertDegreesToAngularModelValue(value);
        }

        // Note : Override methode that apply axis specific sens inversed calculation
        protected override bool IsAxisReversed()
        {
            // In pole units, the direction comes from the first pole-aware series configuration
            // among this axis's dimensions. The axis is reversed unless that configuration numbers
            // poles counterclockwise, and it is not reversed if no dimension has such a series.
            // Other units use the polar waveform convention's setting.
            return AngularValueAxis.Unit == SystemUnitsProvider.Units.Pole ? AngularValueAxis.Dimensions.Select(d => d.AxisSystemData.Series).OfType<DataSeries>().Select(s => s.SeriesConfiguration).OfType<ISeriesConfigurationWithPole>().Any() && AngularValueAxis.Dimensions.Select(d => d.AxisSystemData.Series).OfType<DataSeries>().Select(s => s.SeriesConfiguration).OfType<ISeriesConfigurationWithPole>().First().PolesNumerotationDirection != RotationDirection.CounterClockwise : _usedAngleConvention.IsRotationSensInverted;
        }

        // Note : Override methode that apply axis specific angle origin
        protected override void HandleAngleOriginChanged()
        {
            // The base handling runs first, and then the pole lines and markers are recreated.
            base.HandleAngleOriginChanged();
            UpdateGridAngular();
        }

        // Note : Override methode that apply axis specific angle origin
        protected override float GetAngleOrigin()
        {
            float angleOriginInDegree;
            // Pole units take 0 degrees of the polar waveform convention, expressed in the
            // mathematical convention, as the origin; other units use a fixed 90 degrees.
            if (AngularValueAxis.Unit == SystemUnitsProvider.Units.Pole)
            {
                angleOriginInDegree = new AngleValue(0, SystemUnitsProvider.Units.Degree, _usedAngleConvention).ConvertTo(AngleConventions.Mathematical).Value;
            }
            else
            {
                angleOriginInDegree = (float)90.0;
            }

            if (IsAxisReversed())
            {
                // A reversed axis mirrors the origin, so 90 becomes -90.
                angleOriginInDegree = -angleOriginInDegree;
            }

            return angleOriginInDegree;
        }

        // Note : Override methode that apply identify default positive negative axis behaviour
        protected override bool IsRectifierFamilyNegativeAndPositive()
        {
            return false;
        }

        private void RegisterAxisEvents()
        {
            // Unit changes switch between the pole grid and the built-in grid, and dimension
            // changes can alter which series define the pole range.
            AngularValueAxis.UnitChanged += OnAxisUnitChanged;
            AngularValueAxis.DimensionAdded += OnAxisDimensionAdded;
            AngularValueAxis.DimensionRemoved += OnAxisDimensionRemoved;
        }

        private void UnregisterAxisEvents()
        {
            AngularValueAxis.UnitChanged -= OnAxisUnitChanged;
            AngularValueAxis.DimensionAdded -= OnAxisDimensionAdded;
            AngularValueAxis.DimensionRemoved -= OnAxisDimensionRemoved;
        }

        /// <summary>
        /// A unit change only rebuilds the grid. The range is not recomputed here, because it
        /// depends on series configurations rather than on the unit.
        /// </summary>
        private void OnAxisUnitChanged(object sender, EventArgs eventArgs)
        {
            UpdateGridAngular();
        }

        private void OnAxisDimensionAdded(Axis sender, EventArgs<IDimension> args)
        {
            // Recomputes the range, which rebuilds the grid only if the range actually changed.
            UpdatePoleAxisRange();
        }

        private void OnAxisDimensionRemoved(Axis sender, EventArgs<IDimension> args)
        {
            UpdatePoleAxisRange();
        }

        private void UpdatePoleAxisRange()
        {
            var previousAxisRangeMin = _poleAxisRangeMin;
            var previousAxisRangeMax = _poleAxisRangeMax;
            // Only configurations that define pole limits count. The range spans from the lowest
            // minimum to the highest maximum across every data series on the plot model, not only
            // this axis's dimensions.
            var series = AngularValueAxis.PlotModel.DataSeries.Select(s => s.SeriesConfiguration).Where(c => c.HasConfigMinMaxValue(SeriesDimensionType.Pole)).ToArray();
            if (series.Any())
            {
                _poleAxisRangeMin = series.Min(c => c.GetMinConfigValue(SeriesDimensionType.Pole)) - POLE_OFFSET;
                _poleAxisRangeMax = series.Max(c => c.GetMaxConfigValue(SeriesDimensionType.Pole)) + POLE_OFFSET;
            }
            else
            {
                // With no pole-limited series, the fallback range of 1 to 2 keeps the conversion
                // divisor at 1.
                _poleAxisRangeMin = 1;
                _poleAxisRangeMax = 2;
            }
            // Exact float comparison with the previous values; an unchanged range skips the
            // rebuild.
            if (_poleAxisRangeMin != previousAxisRangeMin || _poleAxisRangeMax != previousAxisRangeMax)
            {
                UpdateGridAngular();
            }
        }

        private void ClearPolesGridAngularItems()
        {
            // Each tracked item contributes one series and two markers to remove from the polar
            // view, all inside the chart-control update bracket.
            InvokeInChartControlWithBeginEndUpdate(
                () =>
                    {
                        _polesGridAngularItems.ForEach(
                            s =>
                                {
                                    LightningChart.ViewPolar.PointLineSeries.Remove(s.GridSeries);
                                    LightningChart.ViewPolar.Markers.Remove(s.LabelMarker);
                                    LightningChart.ViewPolar.Markers.Remove(s.TickMarker);
                                });
                        // The list is emptied after removal so that a later clear or rebuild does
                        // not try to remove the same objects again.
                        _polesGridAngularItems.Clear();
                    });
        }

        private void UpdateGridAngular()
        {
            InvokeInChartControlWithBeginEndUpdate(
                () =>
                {
                    // Clear pole data
                    ClearPolesGridAngularItems();

                    if (AngularValueAxis.Unit == SystemUnitsProvider.Units.Pole)
                    {
                        // In pole units, the built-in angular grid and ticks are hidden and
                        // replaced by the per-pole lines and markers built below.
                        LightningAngularAxis.GridAngular.Visible = false;
                        LightningAngularAxis.AngularTicksVisible = false;

                        var polesValues = new List<double>();
                        // Collects the whole poles inside the range. For 0.5 to 4.5 this yields 1,
                        // 2, 3 and 4, since Ceiling(0.5) is 1 and 5 exceeds 4.5; the default range
                        // of 1 to 2 yields 1 and 2.
                        for (var x = Math.Ceiling(_poleAxisRangeMin); x <= _poleAxisRangeMax; x++)
                        {
                            polesValues.Add(x);
                        }

                        foreach (var poleValue in polesValues)
                        {
                            var angle = ConvertAngularModelValueToDegrees(poleValue);
                            // Each pole gets a radial line at the pole's angle, running from
                            // amplitude 0 to the axis maximum amplitude. The line is kept out of
                            // the legend and user interaction.
                            var series = new PointLineSeriesPolar(LightningChart.ViewPolar, LightningAngularAxis)
                                             {
                                                 LineStyle = { Pattern = LinePattern.Solid, Width = 1.0, Color = LigthningChartSettings.Default.GlobalGridColor },
                                                 PointsVisible = false,
                                                 ShowInLegendBox = false,
                                                 AllowUserInteraction = false,
                                                 Points = new[] { new PolarSeriesPoint(angle, 0), new PolarSeriesPoint(angle, LightningAngularAxis.MaxAmplitude) }
                                             };

                            // Graphical pole tick adding
                            var absoluteAngle = GetAbsoluteAngle(angle);
                            // The label rotation is the absolute angle minus 90, plus another half
                            // turn above 180, so 45 gives -45 and 270 gives 360.
                            double tickLabelAngle = absoluteAngle - 90;
                            if (absoluteAngle > 180)
                            {
                                tickLabelAngle += 180;
                            }

                            // This line-shaped marker sits at the rim and carries the pole number
                            // formatted with no decimals. Its offset is
                            // POLE_GRID_ANGULAR_LABELS_DISTANCE along the absolute angle with Y
                            // negated, so 90 degrees gives an X of 0 and a Y of -18.
                            var polePoleTickMarker = new Arction.WinForms.Charting.EventMarkers.PolarEventMarker(
                                LightningChart.ViewPolar,
                                LightningAngularAxis,
                                new PointShapeStyle(LightningChart),
                                angle,
                                LightningAngularAxis.MaxAmplitude,
                                new EventMarkerTitle(LightningChart),
                                new PointInt(0, 0))
                                {
                                    Symbol = { Shape = Shape.Line },
                                    ClipInsideGraph = false,
                                    Label = { Angle = tickLabelAngle, VerticalAlign = AlignmentVertical.Top, HorizontalAlign = AlignmentHorizontal.Left, Distance = 0, Color = LigthningChartSettings.Default.GlobalLabelForegroundColor, Text = poleValue.ToString("F0", LantariaCultureInfo.CurrentCulture), Border = { Style = BorderType.None } },

                                    AllowUserInteraction = false,
                                    Offset =
                                        {
                                            X = (int)(Math.Cos(absoluteAngle * 2 * Math.PI / 360.0) * POLE_GRID_ANGULAR_LABELS_DISTANCE),
                                            Y = -(int)(Math.Sin(absoluteAngle * 2 * Math.PI / 360.0) * POLE_GRID_ANGULAR_LABELS_DISTANCE)
                                        }
                                };

                            // Graphical pole label adding
                            var polePoleLabelMarker = new Arction.WinForms.Charting.EventMarkers.PolarEventMarker(
                                LightningChart.ViewPolar,
                                LightningAngularAxis,
                                new PointShapeStyle(LightningChart),
                                angle,
                                LightningAngularAxis.MaxAmplitude,
                                new EventMarkerTitle(LightningChart),
                                new PointInt(0, 0))
                                {
                                    Symbol = { Shape = Shape.Triangle, Angle = (float)absoluteAngle, Color1 = LigthningChartSettings.Default.GlobalLabelForegroundColor, BorderWidth = 0,Height = 2, Width= 9, GradientFill = GradientFillPoint.Solid},
                                    ClipInsideGraph = false,
                                    Label = { Visible = false },
                                    AllowUserInteraction = false
                                };

                            // Add the graphical item to the chart
                            LightningChart.ViewPolar.PointLineSeries.Add(series);
                            LightningChart.ViewPolar.Markers.Add(polePoleTickMarker);
                            // The triangle marker, rotated to the absolute angle with its label
                            // hidden, goes in after the tick marker. The GridAngularItem
                            // registered next holds all three objects so they can be removed
                            // together.
                            LightningChart.ViewPolar.Markers.Add(polePoleLabelMarker);

                            // Register the graphical item
                            _polesGridAngularItems.Add(new GridAngularItem(series, polePoleTickMarker, polePoleLabelMarker));
                        }
                    }
                    else
                    {
                        // Other units restore the built-in angular grid and ticks; the pole items
                        // were already cleared above.
                        LightningAngularAxis.GridAngular.Visible = true;
                        LightningAngularAxis.AngularTicksVisible = true;
                    }
                });
        }
    }
}
