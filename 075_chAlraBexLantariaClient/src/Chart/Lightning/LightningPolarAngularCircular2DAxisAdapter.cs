using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Annotations;
using Arction.WinForms.Charting.Axes;
using System;
using System.Drawing;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Chart.Lightning;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Winform;
using ch.AlraBex.Lantaria.Common.Configuration;
using LantariaAxisOrientation = ch.AlraBex.Lantaria.Client.AxisSystem.LantariaAxisOrientation;
using LigthningChartSettings = ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.LigthningChartSettings;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Properties;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// Adapts an angular axis of a circular 2D chart to make its behavior consistent with that of the corresponding LightningChart implementation.
    /// </summary>
    public abstract class LightningPolarAngularCircular2DAxisAdapter : LightningAxisAdapter
    {
        #region Fields

        private readonly Circular2DChart _circular2DChart;
        private readonly ChartCircular2DAngularAxis _chartCircular2DAngularAxis;
        private AnnotationPolar _rotationDirectionTextAnnotation;
        private AnnotationPolar _rotationDirectionImageAnnotation;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="LightningPolarAngularCircular2DAxisAdapter"/> class.
        /// </summary>
        /// <param name="chartCircular2DAngularAxis">The <see cref="ChartCircular2DAngularAxis"/> object to adapt.</param>
        /// <param name="circular2DChart">The <see cref="Circular2DChart"/> that contains the axis.</param>
        protected LightningPolarAngularCircular2DAxisAdapter(ChartCircular2DAngularAxis chartCircular2DAngularAxis, Circular2DChart circular2DChart)
            : base(chartCircular2DAngularAxis, circular2DChart.ChartAdapter.GetLightningChart())
        {
            // Only the axis argument is null-checked; circular2DChart has already been
            // dereferenced in the base call, so a null chart fails there, before this check.
            _chartCircular2DAngularAxis = chartCircular2DAngularAxis ?? throw new ArgumentNullException(nameof(chartCircular2DAngularAxis));
            _circular2DChart = circular2DChart;

            // Annotations are built before any handler is registered, so Resize and axis events
            // never see the annotation fields still null.
            InitializeAndUpdateAnnotations();
            RegisterAxisEvents();
            RegisterLightningAxisEvents();
            RegisterLightningChartEvents();
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised when the <see cref="AngleOrigin"/> value is changed.
        /// </summary>
        public event EventHandler<LightningPolarAngularCircular2DAxisAdapter, EventArgs> AngleOriginChanged;

        /// <summary>
        /// Raised when the <see cref="LightningAngularAxis"/> is reversed.
        /// </summary>
        public event EventHandler<LightningPolarAngularCircular2DAxisAdapter, EventArgs> AxisReversedChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the angular offset to apply to this axis only.
        /// </summary>
        /// <remarks>
        /// This is a convenient wrapper around the LightningChart angular axis <see cref="AxisPolarBase.AngleOrigin" /> property.<br/>
        /// This property, in combination with the <see cref="AxisPolarBase.AngularReversed"/> property, specifies where the angle origin is located on the actual circle.
        /// Applies only to this axis and not to the chart.
        /// </remarks>
        private double AngleOrigin
        {
            get => LightningAngularAxis.AngleOrigin;
            set
            {
                // Equal values return early, so AngleOriginChanged fires only on a real change and
                // listeners that reset the origin cannot loop.
                if (LightningAngularAxis.AngleOrigin == value)
                {
                    return;
                }
                LightningAngularAxis.AngleOrigin = value;
                NotifyAngleOriginChanged();
            }
        }

        /// <summary>
        /// Gets or sets whether to reverse angular axes or not.
        /// </summary>
        /// <remarks>
        /// This is a convenient wrapper around the LightningChart <see cref="AxisPolarBase.AngularReversed"/> property.
        /// This property, in combination with the <see cref="LightningAngularAxis.AngleOrigin"/> property, specifies where the angle origin is located on the actual circle.
        /// This property is applied to all radial axes in the chart.
        /// </remarks>
        private bool AxisAngularReversed
        {
            set
            {
                // Reversal is written to every polar axis in the view, not just this one, so all
                // radial axes share one direction.
                LightningChart.ViewPolar.Axes.ForEach(a => a.AngularReversed = value);
                // The origin is recomputed after reversal because GetAngleOrigin negates it when
                // the axis is reversed; the order must stay reversal first, then origin.
                ConfigureAngleOrigin();
                NotifyAxisReversedChanged();
            }
        }

        /// <summary>
        /// Gets the HED Angular Axis wrapped in this adapter.
        /// </summary>
        protected AngularValueAxis AngularValueAxis => _chartCircular2DAngularAxis.AngularValueAxis;

        /// <summary>
        /// Gets the adapted LightningChart polar axis.
        /// </summary>         
        public AxisPolar LightningAngularAxis { get { return LightningChart.ViewPolar.Axes[0]; } }

        /// <inheritdoc />
        public override LantariaAxisOrientation Orientation => LantariaAxisOrientation.Angular;
        #endregion

        #region Methods

        /// <inheritdoc />
        public override void Initialize()
        {
            // Order matters: styling first, then reversal (which also sets the origin and updates
            // annotations), then the title, all inside one update batch.
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                LightningAngularAxis.AmplitudeAxisLineVisible = false;
                LightningAngularAxis.AmplitudeLabelsVisible = false;
                LightningAngularAxis.MajorGrid.Visible = false;
                LightningAngularAxis.MinorGrid.Visible = false;
                LightningAngularAxis.AxisThickness = 1;
                LightningAngularAxis.GridAngular.Color = LigthningChartSettings.Default.GlobalGridColor;
                LightningAngularAxis.InnerCircleRadiusPercentage = 5;
                LightningAngularAxis.GridAngular.LabelsColor = LigthningChartSettings.Default.GlobalLabelForegroundColor;
                LightningAngularAxis.MajorDivTickStyle.Color = LigthningChartSettings.Default.GlobalAxisColor;
                LightningAngularAxis.AxisColor = LigthningChartSettings.Default.GlobalAxisColor;
                LightningAngularAxis.Title.Visible = false;
                LightningAngularAxis.Units.Color = LigthningChartSettings.Default.GlobalLabelForegroundColor;
                LightningAngularAxis.Units.RadialOffsetPixels = 36;
                LightningAngularAxis.Units.AllowUserInteraction = false;
                LightningAngularAxis.Units.Font = LightningChartHelper.GetDefaultFont();
                LightningAngularAxis.AllowUserInteraction = false;
                // Auto formatting is off so the SupplyCustomAngleString handler controls the label
                // text.
                LightningAngularAxis.AutoFormatLabels = false;

                ConfigureAngularAxisInversion();
                UpdateAxisTitle();
            });
        }

        /// <summary>
        /// Dispose the class. Unregister events that were registered in the constructor in order to avoid memory issues.
        /// </summary>        
        public override void Dispose()
        {
            // Handlers are detached before base disposal, while the adapted axis and chart can
            // still be reached.
            UnregisterAxisEvents();
            UnregisterLightningAxisEvents();
            UnregisterLightningChartEvents();
            base.Dispose();
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="LightningPolarAngularCircular2DAxisAdapter"/> should be inverted or not.
        /// </summary>
        protected abstract bool IsAxisReversed();

        /// <summary>
        /// Gets the value of the angle origin property for this axis.
        /// </summary>
        /// <returns></returns>
        protected abstract float GetAngleOrigin();

        /// <summary>
        /// Get if the current quantity is a cos lead or a cos lag quantity and if the angle measurement is negative and positive.
        /// </summary>
        /// <returns>Returns <see cref="false"/> if angle measurement is only negative or <see cref="true"/> if is  both.</returns>
        protected abstract bool IsRectifierFamilyNegativeAndPositive();

        /// <summary>
        /// Converts a value in the model of the angular axis to a value in degree.
        /// </summary>
        /// <param name="value">The value to convert to degree.</param>
        public virtual double ConvertAngularModelValueToDegrees(double value)
        {
            // The value is narrowed to float for the unit conversion, so precision beyond float is
            // lost both ways.
            return AngularValueAxis.Unit.ConvertToAnotherUnit((float)value, SystemUnitsProvider.Units.Degree);
        }

        /// <summary>
        /// Converts a value in degree to a value in the model of the angular axis.
        /// </summary>
        /// <param name="value">The value to convert to a model's value.</param>
        public virtual double ConvertDegreesToAngularModelValue(double value)
        {
            return SystemUnitsProvider.Units.Degree.ConvertToAnotherUnit((float)value, AngularValueAxis.Unit);
        }

        public double GetAbsoluteAngle(double modelAngleInDegrees)
        {
            // The origin is added first and the sum is then mirrored when reversed. For example,
            // model 30, origin 10, reversed gives -40, which wraps to 320.
            var absoluteAngle = modelAngleInDegrees + AngleOrigin;
            if (IsAxisReversed())
            {
                absoluteAngle = -absoluteAngle;
            }

            // The loops wrap into [0, 360) for any size of input; a value of exactly 360 becomes
            // 0. The number of passes grows with the magnitude of the input.
            while (absoluteAngle >= 360.0)
            {
                absoluteAngle -= 360.0;
            }

            while (absoluteAngle < 0)
            {
                absoluteAngle += 360.0;
            }

            return absoluteAngle;
        }

        /// <summary>
        /// Updates the value of the title.
        /// </summary>
        protected override void UpdateAxisTitle()
        {
            var title = AngularValueAxis.GetTitle();
            // The text is compared first so an unchanged title costs no chart update.
            if (LightningAngularAxis.Units.Text != title)
            {
                InvokeInChartControlWithBeginEndUpdate(() => LightningAngularAxis.Units.Text = title);
            }
        }

        /// <summary>
        /// A callback one can use after the <see cref="LightningPolarAngularCircular2DAxisAdapter.AngleOrigin"/> property has been changed.
        /// </summary>
        protected virtual void HandleAngleOriginChanged()
        {
            // Annotations are repositioned because their placement depends on the current origin
            // and reversal.
            LightningChart.UpdateRotationDirectionAnnotationsPolar(_rotationDirectionTextAnnotation, _rotationDirectionImageAnnotation);
        }

        private void ConfigureAngleOrigin()
        {
            // The origin is computed outside the chart invoke, and both are then applied in one
            // batch.
            var angleOrigin = GetAngleOrigin();
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                AngleOrigin = angleOrigin;
                // Amplitude axes keep their own copy of the origin, so each one must be refreshed
                // after this axis changes.
                _circular2DChart.RadialChartAxes.Select(axis => axis.AxisAdapter).OfType<LightningPolarAmplitudeCircular2DAxisAdapter>().ForEach(lpaaa =>
                {
                    lpaaa.UpdateAngleOrigin();
                });

                // Called last so that overrides (the tacho marker) see the final origin and the
                // amplitude axes already updated.
                HandleAngleOriginChanged();
            });
        }

        /// <summary>
        /// Configured the inversion the angle of the axis.
        /// </summary>
        private void ConfigureAngularAxisInversion()
        {
            var isAxisReversed = IsAxisReversed();
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                AxisAngularReversed = isAxisReversed;
            });
        }

        /// <summary>
        /// The CounterClockwise value shows the CW badge, and Clockwise or Automatic show CCW, so
        /// the badge mapping is inverted relative to the enum name. Automatic is treated like
        /// Clockwise. Any other value throws.
        /// </summary>
        private void GetRotationDirectionInfo(out Image image, out string abbreviation)
        {
            switch (AngularValueAxis.RotationDirection)
            {
                case RotationDirection.CounterClockwise:
                    image = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.CW_Image;
                    abbreviation = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.CW;
                    return;
                case RotationDirection.Clockwise:
                case RotationDirection.InheritedRotationDirection:
                    image = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.CCW_Image;
                    abbreviation = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.CCW;
                    return;
                default:
                    throw new NotSupportedException("Unsupported rotation direction value " + AngularValueAxis.RotationDirection.GetLocalizedString());
            }
        }

        private void InitializeAndUpdateAnnotations()
        {
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                GetRotationDirectionInfo(out Image image, out string abbreviation);
                // Passed by ref so the first call creates the annotations and later calls (for
                // example on resize) reuse the same fields.
                LightningChart.InitializeRotationDirectionAnnotationsPolar(ref _rotationDirectionTextAnnotation, ref _rotationDirectionImageAnnotation,
                    abbreviation, image);

                LightningChart.UpdateRotationDirectionAnnotationsPolar(_rotationDirectionTextAnnotation, _rotationDirectionImageAnnotation);
            });
        }

        /// <summary>
        /// Raises the <see cref="AngleOriginChanged"/> event when a new value is applied to <see cref="AngleOrigin"/>.
        /// </summary>
        private void NotifyAngleOriginChanged()
        {
            AngleOriginChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises the <see cref="AxisReversedChanged"/> event when the property reversed of the angular axis is changed.
        /// </summary>
        private void NotifyAxisReversedChanged()
        {
            AxisReversedChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Register the different events of the angular axis wrapped.
        /// </summary>
        private void RegisterAxisEvents()
        {
            AngularValueAxis.UnitChanged += OnAxisUnitChanged;
            AngularValueAxis.AngleConventionChanged += OnAxisAngleConventionChanged; ;
            AngularValueAxis.RectifierChanged += OnAxisRectifierChanged; ;
            AngularValueAxis.ValueModeChanged += OnAxisValueModeChanged;
            AngularValueAxis.ScaleChanged += OnAxisScaleChanged;
            AngularValueAxis.DimensionAdded += OnAxisDimensionAdded;
            AngularValueAxis.DimensionRemoved += OnAxisDimensionRemoved;
        }

        /// <summary>
        /// Unregister the different events of the angular axis wrapped.
        /// </summary>
        private void UnregisterAxisEvents()
        {
            AngularValueAxis.UnitChanged -= OnAxisUnitChanged;
            AngularValueAxis.AngleConventionChanged -= OnAxisAngleConventionChanged;
            AngularValueAxis.RectifierChanged -= OnAxisRectifierChanged;
            AngularValueAxis.ValueModeChanged -= OnAxisValueModeChanged;
            AngularValueAxis.ScaleChanged -= OnAxisScaleChanged;
            AngularValueAxis.DimensionAdded -= OnAxisDimensionAdded;
            AngularValueAxis.DimensionRemoved -= OnAxisDimensionRemoved;
        }

        /// <summary>
        /// Registers the different events of the angular LiningChart axis.
        /// </summary>
        private void RegisterLightningAxisEvents()
        {
            LightningAngularAxis.SupplyCustomAngleString += OnLightningAngularAxisSupplyCustomAngleString;
        }

        /// <summary>
        /// Unregisters the different events of the angular LiningChart axis.
        /// </summary>
        private void UnregisterLightningAxisEvents()
        {
            LightningAngularAxis.SupplyCustomAngleString -= OnLightningAngularAxisSupplyCustomAngleString;
        }

        /// <summary>
        /// Registers the different events of the LightningChart.
        /// </summary>
        private void RegisterLightningChartEvents()
        {
            LightningChart.Resize += OnLightningChartResize;
        }

        /// <summary>
        /// Unregisters the different events of the LightningChart.
        /// </summary>
        private void UnregisterLightningChartEvents()
        {
            LightningChart.Resize -= OnLightningChartResize;
        }

        /// <summary>
        /// Handle the changed event of the axes unit orientation change.
        /// </summary>
        /// <param name="sender">A reference of the object that raised the event.</param>
        /// <param name="e">A reference of the <see cref="EventArgs"/> class, that contains the event arguments.</param>
        private void OnAxisUnitChanged(object sender, EventArgs e)
        {
            // Events can arrive after Dispose has started; skipping them avoids touching a
            // disposed chart.
            if (this.IsDisposed)
            {
                return;
            }

            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                UpdateAxisTitle();
                LightningChart.FullRepaint();
            });
        }

        /// <summary>
        /// Handle the event occurring when the angular labels need to be transformed in a string.
        /// </summary>
        /// <param name="sender">A reference of the object that raised the event.</param>
        /// <param name="e">A reference of the <see cref="EventArgs"/> class, that contains the event arguments.</param>
        private void OnLightningAngularAxisSupplyCustomAngleString(object sender, SupplyCustomAngleStringEventArgs e)
        {

            // e.Angle is in radians regardless of the axis unit; the branches below only choose
            // the label text.
            bool isRectifierFamilyNegativeAndPositive = IsRectifierFamilyNegativeAndPositive();

            if (SystemUnitsProvider.Units.Radian.Equals(AngularValueAxis.Unit))
            {
                // Both 0 and 2π show "0" because they are the same position on the circle.
                if (e.Angle.AlmostEquals((2 * Math.PI)) || e.Angle.AlmostEquals(0.0))
                {
                    e.AngleAsString = "0";
                }
                else if (e.Angle.AlmostEquals(Math.PI / 2))
                {
                    e.AngleAsString = global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.HalfPi;
                }
                else if (e.Angle.AlmostEquals(Math.PI))
                {
                    e.AngleAsString = global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.Pi;
                }
                else if (e.Angle.AlmostEquals(Math.PI * 1.5))
                {
                    // In a signed family the point at 3π/2 is shown as -π/2 rather than 3π/2.
                    e.AngleAsString = isRectifierFamilyNegativeAndPositive ? global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.HalfPiNegative : global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.ThreeHalfPi;
                }
                else
                {
                    // Radian labels appear only at quarter turns; all other ticks are left blank.
                    e.AngleAsString = "";
                }
            }
            else if (SystemUnitsProvider.Units.Revolution.Equals(AngularValueAxis.Unit))
            {
                // e.Angle is always in radian
                double valueToConvert = e.Angle;
                // In a signed family, angles past π move to the negative half. For example, 1.5π
                // becomes -0.5π, which is labelled -.5 revolutions.
                if (isRectifierFamilyNegativeAndPositive && e.Angle > Math.PI)
                {
                    valueToConvert -= (2 * Math.PI);
                }
                // The "##.##" format prints nothing for zero and drops the leading zero, so 0.25
                // becomes ".25".
                e.AngleAsString = (valueToConvert / (2 * Math.PI)).ToString("##.##", LantariaCultureInfo.CurrentCulture);
            }

            else if (SystemUnitsProvider.Units.Degree.Equals(AngularValueAxis.Unit))
            {
                if (isRectifierFamilyNegativeAndPositive && e.Angle > Math.PI)
                {
                    // This converts to degrees after shifting one turn down. For example, 270°
                    // (1.5π) gives -90. Angles up to π keep the chart's default label.
                    var valueToConvert = 360 * (e.Angle - (2 * Math.PI)) / (2 * Math.PI);
                    e.AngleAsString = valueToConvert.ToString("##.##", LantariaCultureInfo.CurrentCulture);
                }
            }

        }

        /// <summary>
        /// Handle the event when the angle convention of the axi changes.
        /// </summary>
        /// <param name="sender">A reference of the object that raised the event.</param>
        /// <param name="e">A reference of the <see cref="EventArgs"/> class, that contains the event arguments.</param>
        private void OnAxisAngleConventionChanged(object sender, EventArgs e)
        {
            // The convention can change the reversal, and the reversal in turn recomputes the
            // origin and annotations.
            ConfigureAngularAxisInversion();
        }

        /// <summary>
        /// Handle the event occurring when the rectifier is changed.
        /// </summary>
        /// <param name="sender">A reference of the object that raised the event.</param>
        /// <param name="e">A reference of the <see cref="EventArgs"/> class, that contains the event arguments.</param>
        private void OnAxisRectifierChanged(object sender, EventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }

            UpdateAxisTitle();
            // The rectifier family decides both the reversal and the title, so both are refreshed.
            ConfigureAngularAxisInversion();
        }

        /// <summary>
        /// Handle the event occurring when the value mode of the axis is changed.
        /// </summary>
        /// <param name="sender">A reference of the object that raised the event.</param>
        /// <param name="e">A reference of the <see cref="EventArgs"/> class, that contains the event arguments.</param>
        private void OnAxisValueModeChanged(object sender, EventArgs e)
        {
            UpdateAxisTitle();
        }

        /// <summary>
        /// Handle the event occurring when the one dimension is added.
        /// </summary>
        /// <param name="sender">A reference of the object that raised the event.</param>
        /// <param name="args">A reference of the <see cref="EventArgs"/> class, that contains the event arguments.</param>
        private void OnAxisDimensionAdded(Axis sender, EventArgs<IDimension> args)
        {
            UpdateAxisTitle();
        }

        /// <summary>
        /// Handle the event occurring when one dimension is removed.
        /// </summary>
        /// <param name="sender">A reference of the object that raised the event.</param>
        /// <param name="args">A reference of the <see cref="EventArgs"/> class, that contains the event arguments.</param>
        private void OnAxisDimensionRemoved(Axis sender, EventArgs<IDimension> args)
        {
            UpdateAxisTitle();
        }

        /// <summary>
        /// Handle the event occurring when the value span or value offset has changed, so the scale object has been updated.
        /// </summary>
        /// <param name="sender">A reference of the object that raised the event.</param>
        /// <param name="args">A reference of the <see cref="EventArgs"/> class, that contains the event arguments.</param>
        private void OnAxisScaleChanged(object sender, EventArgs args)
        {
            // A scale change re-derives the reversal and also the origin through the
            // AxisAngularReversed setter.
            ConfigureAngularAxisInversion();
        }

        private void OnLightningChartResize(object sender, EventArgs e)
        {
            // Rebuilding on resize keeps the rotation badge placed for the new control size.
            InitializeAndUpdateAnnotations();
        }

        #endregion
    }
}
