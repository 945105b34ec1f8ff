/*
 * Pairs each polar amplitude axis of a circular 2D chart with two LightningChart polar axes: a
 * hidden one and a styled, visible one that carries the title, labels and grid. Both are appended
 * to the chart's polar view, after the angular axis at index 0. Each axis's angle origin is
 * derived from its index in that shared axis list and from the list's length. Because of that,
 * adding or removing one adapter's axes triggers recalculation for every other amplitude adapter
 * in the same chart. Range, style and title changes go to the visible axis, each inside a
 * begin/end update on the chart control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using Arction.WinForms.Charting.Axes;
using ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public class LightningPolarAmplitudeCircular2DAxisAdapter : LightningPolarAmplitudeAxisAdapter
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.FullName);

        /// <summary>
        /// Not readonly because it is created in Initialize, so it is null until then, and so is
        /// DisplayedAmplitudeAxis.
        /// </summary>
        private AxisPolar _lightningDisplayedAmplitudeAxis;
        private readonly ChartPolarAmplitudeAxis _chartAxis;
        private readonly Circular2DChart _circular2DChart;

        /// <summary>
        /// Treats the first axis of the polar view as the angular reference: its reversal flag and
        /// angle origin feed the angle calculations below.
        /// </summary>
        private AxisPolar LightningAngularAxis => LightningChart.ViewPolar.Axes[0];
        protected override bool ShowTitle => true;
        public override AxisPolar DisplayedAmplitudeAxis => _lightningDisplayedAmplitudeAxis;

        public LightningPolarAmplitudeCircular2DAxisAdapter(ChartPolarAmplitudeAxis chartAxis, Circular2DChart circular2DChart)
            : base(chartAxis, circular2DChart.ChartAdapter.GetLightningChart())
        {
            _chartAxis = chartAxis;
            _circular2DChart = circular2DChart;
        }

        #region Public Method

        public override void Initialize()
        {
            // Both axes are added to the view before any angle is computed, because the
            // computation reads their positions in ViewPolar.Axes.
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                LightningAxisPolar = new AxisPolar(LightningChart.ViewPolar)
                {
                    Visible = false,
                    UsePreviousAxisDiameter = true
                };
                _lightningDisplayedAmplitudeAxis = new AxisPolar(LightningChart.ViewPolar)
                {
                    AutoFormatLabels = false,
                    AngularAxisCircleVisible = false,
                    AngularLabelsVisible = false,
                    AngularTicksVisible = false,
                    GridAngular =
                    {
                        Visible = false
                    },
                    UsePreviousAxisDiameter = true,
                    Units =
                    {
                        Visible = false
                    },
                    Title =
                    {
                        Color = LigthningChartSettings.Default.GlobalLabelForegroundColor,
                        VerticalAlign = Arction.WinForms.Charting.AlignmentVertical.Up,
                        DistanceToAxis = 12,
                        AllowUserInteraction = false,
                        Font = LightningChartHelper.GetDefaultFont()
                    },
                    LabelsFont = LightningChartHelper.GetDefaultFont(),
                    AxisColor = LigthningChartSettings.Default.GlobalAxisColor,
                    AxisThickness = 1,
                    MinorDivTickStyle =
                    {
                        Visible = false
                    },
                    MajorDivTickStyle =
                    {
                        Color = LigthningChartSettings.Default.GlobalAxisColor,
                        TickMarkWidth = 1
                    },
                    MajorGrid =
                    {
                        Color = LigthningChartSettings.Default.GlobalGridColor,
                        Pattern = Arction.WinForms.Charting.LinePattern.Solid,
                    },
                    MinorGrid =
                    {
                        Visible = false
                    },
                    LabelTicksGap = 1.0,
                    AllowUserInteraction = false,
                    AllowScrolling = false,
                    AllowScaling = false,
                };

                LightningChart.ViewPolar.Axes.Add(LightningAxisPolar);
                LightningChart.ViewPolar.Axes.Add(_lightningDisplayedAmplitudeAxis);

                _logger.Debug("Create lightningAxisPolar {lightningAxisPolarHashCode} in LightningChart.ViewPolar {lightningChartViewPolarHashCode}, | AxisIndex {AxisIndex}", LightningAxisPolar.GetHashCode(), LightningChart.ViewPolar.GetHashCode(), AxisIndex);

                // Reversal is copied from the angular axis before UpdateAllAngleOrigin, which
                // negates angles based on this flag.
                LightningAxisPolar.AngularReversed = LightningAngularAxis.AngularReversed;
                _lightningDisplayedAmplitudeAxis.AngularReversed = LightningAngularAxis.AngularReversed;
                UpdateAllAngleOrigin();

                ApplyRange();
            });

            // The base initialization and the chart adapter notification happen only after the
            // axes exist and their angles and range are set.
            base.Initialize();

            ChartAdapter.HandleAxisAdapterInitialized(this);
        }

        public override void Dispose()
        {
            // The chart adapter is notified first, while both axes are still in the view and still
            // usable.
            ChartAdapter.HandleBeforeAxisAdapterDisposed(this);
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                LightningChart.ViewPolar.Axes.Remove(LightningAxisPolar);
                LightningChart.ViewPolar.Axes.Remove(_lightningDisplayedAmplitudeAxis);

                LightningAxisPolar.Dispose();
                _lightningDisplayedAmplitudeAxis.Dispose();

                _logger.Debug("Dispose lightningAxisPolar {lightningAxisPolarHashCode} | title: {title}", LightningAxisPolar.GetHashCode(), ChartValueAxis.GetTitle());

                // Removing two axes shifts the indices and shrinks the count for every remaining
                // axis. The remaining amplitude adapters therefore get new angle origins. This
                // adapter is excluded because its axes are no longer in the list.
                _circular2DChart
                    .RadialChartAxes
                    .Select(rca => rca.AxisAdapter)
                    .OfType<LightningPolarAmplitudeCircular2DAxisAdapter>()
                    .Except(new[] { this })
                    .ForEach(UpdateAngleOriginOfSpecificAmplitudeAxisAdapter);
            });

            base.Dispose();
        }

        public void UpdateAngleOrigin()
        {
            UpdateAngleOriginOfSpecificAmplitudeAxisAdapter(this);
        }
        #endregion

        #region Protected Method

        protected override void ApplyStyle()
        {
            // Only the visible axis gets the label colour; the hidden axis is not restyled here.
            InvokeInChartControlWithBeginEndUpdate(() => _lightningDisplayedAmplitudeAxis.MajorGrid.LabelsColor = _chartAxis.Style.LabelColor);

            base.ApplyStyle();
        }

        protected override void ApplyRange()
        {
            // The base range is applied first, then copied to the visible axis. When the value
            // axis is inverted, the bounds are negated and swapped, so 0..10 becomes -10..0.
            base.ApplyRange();

            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                var range = ChartValueAxis.Range;

                if (ValueAxis.AxisInverted)
                {
                    _lightningDisplayedAmplitudeAxis.SetRange(-range.Max, -range.Min);
                }
                else
                {
                    _lightningDisplayedAmplitudeAxis.SetRange(range.Min, range.Max);
                }
            });
        }

        protected override void UpdateAxisTitle()
        {
            // Nothing happens until the visible axis exists with a title. The text is written only
            // when it changed, which avoids a needless chart update.
            if (!ShowTitle || _lightningDisplayedAmplitudeAxis.Title == null)
            {
                return;
            }

            var title = ChartValueAxis.GetTitle();

            if (_lightningDisplayedAmplitudeAxis.Title.Text != title)
            {
                InvokeInChartControlWithBeginEndUpdate(() => _lightningDisplayedAmplitudeAxis.Title.Text = title);
            }
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Adding this adapter's axes changes the axis count for all adapters. For that reason the
        /// other amplitude adapters of the chart are recomputed along with this one.
        /// </summary>
        private void UpdateAllAngleOrigin()
        {
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                UpdateAngleOrigin();

                _circular2DChart.RadialChartAxes
                    .Select(rca => rca.AxisAdapter)
                    .OfType<LightningPolarAmplitudeCircular2DAxisAdapter>()
                    .Except(new[] { this })
                    .ForEach(UpdateAngleOriginOfSpecificAmplitudeAxisAdapter);
            });
        }

        private void UpdateAngleOriginOfSpecificAmplitudeAxisAdapter(LightningPolarAmplitudeCircular2DAxisAdapter lightningPolarAmplitudeCircular2DAxisAdapter)
        {
            UpdateAngleOriginOfSpecificAmplitudeAxis(lightningPolarAmplitudeCircular2DAxisAdapter);
            UpdateAngleOriginOfSpecificDisplayedAmplitudeAxis(lightningPolarAmplitudeCircular2DAxisAdapter);
        }

        /// <summary>
        /// Places the hidden axis at an even share of the full circle given by its index i out of n
        /// axes, measured from the angular axis origin. With n = 5 and i = 1 the share is 72, so
        /// the origin becomes the angular origin minus 72. A reversed axis gets the sign flipped.
        /// </summary>
        private void UpdateAngleOriginOfSpecificAmplitudeAxis(LightningPolarAmplitudeCircular2DAxisAdapter lightningPolarAmplitudeCircular2DAxisAdapter)
        {
            var lightningAmplitudeAxisIndex = LightningChart.ViewPolar.Axes.IndexOf(lightningPolarAmplitudeCircular2DAxisAdapter.LightningAxisPolar);
            var angleOrigin = 360.0 * lightningAmplitudeAxisIndex / LightningChart.ViewPolar.Axes.Count;
            if (lightningPolarAmplitudeCircular2DAxisAdapter.LightningAxisPolar.AngularReversed)
            {
                angleOrigin = -angleOrigin;
            }

            lightningPolarAmplitudeCircular2DAxisAdapter.LightningAxisPolar.AngleOrigin = -angleOrigin + LightningAngularAxis.AngleOrigin;
        }

        /// <summary>
        /// The visible axis is not offset by the angular axis origin. Its origin is minus its even
        /// share plus a second term. That term uses integer halving of the index and of the count
        /// less one.
        /// </summary>
        private void UpdateAngleOriginOfSpecificDisplayedAmplitudeAxis(LightningPolarAmplitudeCircular2DAxisAdapter lightningPolarAmplitudeCircular2DAxisAdapter)
        {
            var lightningDisplayedAmplitudeAxisIndex = LightningChart.ViewPolar.Axes.IndexOf(lightningPolarAmplitudeCircular2DAxisAdapter._lightningDisplayedAmplitudeAxis);
            var angleOrigin = 360.0 * lightningDisplayedAmplitudeAxisIndex / LightningChart.ViewPolar.Axes.Count;
            // Worked example with n = 5 and the visible axis at index 4. The share is 288, and the
            // second term is 360 * (2 - 1) / 2 = 180, so the origin is -108. At index 2 the second
            // term is 0, so the origin is -144.
            var middleAngleOrigin = 360.0 * (lightningDisplayedAmplitudeAxisIndex / 2 - 1) / ((LightningChart.ViewPolar.Axes.Count - 1) / 2);

            // Both terms flip together for a reversed axis, which keeps their relation the same.
            if (lightningPolarAmplitudeCircular2DAxisAdapter._lightningDisplayedAmplitudeAxis.AngularReversed)
            {
                angleOrigin = -angleOrigin;
                middleAngleOrigin = -middleAngleOrigin;
            }
            lightningPolarAmplitudeCircular2DAxisAdapter._lightningDisplayedAmplitudeAxis.AngleOrigin = -angleOrigin + middleAngleOrigin;
        }
        #endregion
    }
}
