/*
 * Displays a spectrogram surface in a Lightning chart as an intensity grid coloured by a
 * value-range palette. The constructor creates the grid series on the primary X and Y axes, adds
 * an invisible secondary X axis that follows the primary's range, subscribes to the surface's
 * dimension and state events, and applies visibility. Derived types supply the data. The protected
 * helpers map raw y-values to display values, putting sentinels in place of missing or
 * out-of-range values, and build a palette whose last three steps colour those same sentinels.
 * Chart changes run through InvokeIfRequired inside BeginUpdate/EndUpdate, and Dispose detaches
 * handlers and removes the secondary axis.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.SeriesXY;
using Arction.WinForms.Charting.Views.ViewXY;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Utility;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public abstract class LightningSpectrogramChartSurfaceAdapter<TX, TZ> : LightningChartSurfaceAdapter, ISpectrogramChartSurfaceAdapter<TX, TZ>
    {
        /// <summary>
        /// Hue parameters in degrees: colours start at hue 240, sweep 180 further and wrap at 360.
        /// The first 5 step indices stay at the start hue and ramp lightness up from zero instead.
        /// </summary>
        private const double COLOR_SCALE_HUE_START_RANGE = 240;
        private const double COLOR_SCALE_HUE_USED_RANGE = 180;
        private const double COLOR_SCALE_HUE_FULL_RANGE = 360;
        private const double COLOR_SCALE_BLACK_STEP_SIZE = 5;
        protected const int MAX_NUMBER_OF_POINTS_IN_SPECTROGRAM = 5000000; //Max is 2147483647 (int)
        /// <summary>
        /// Raw value that marks a missing measurement. NaN never equals itself with ==, so the code
        /// compares it with float.Equals, which treats NaN as equal to NaN.
        /// </summary>
        protected const float YVALUE_NO_MEASUREMENT = float.NaN;
        /// <summary>
        /// Number of intervals in the gradient. The palette loops run step 0 through 20 inclusive,
        /// giving 21 steps whose hue and lightness come from GetColorScaleHue and
        /// GetColorScaleLightness.
        /// </summary>
        protected const int COLOR_SCALE_NB_PALETTE_STEPS = 20;

        private readonly Logger _logger;

        /// <summary>
        /// Same object as the base ChartSurface, kept with its spectrogram type so its Y dimension
        /// and state events can be reached.
        /// </summary>
        protected SpectrogramChartSurface<TX, TZ> SpectrogramChartSurface { get; }

        protected ViewXY ViewXy => LightningChart.ViewXY;

        /// <summary>
        /// Index 0 is the primary axis; the secondary axis is appended after it, so this index
        /// keeps pointing at the primary.
        /// </summary>
        protected AxisX XAxis => ViewXy.XAxes[0];

        protected AxisY YAxis => ViewXy.YAxes[0];

        protected IntensityGridSeries LightningIntensityGridSeries { get; private set; }

        protected AxisX SecondaryXAxis { get; private set; }

        protected LightningSpectrogramChartSurfaceAdapter(SpectrogramChartSurface<TX, TZ> spectrogramChartSurface)
            : base(spectrogramChartSurface)
        {
            _logger = LoggerProvider.GetLogger(nameof(LightningSpectrogramChartSurfaceAdapter<TX, TZ>));
            SpectrogramChartSurface = spectrogramChartSurface;

            // SpectrogramChartSurface is assigned first because the grid setup reads it for the
            // colour-scale title. ApplyChartSeriesStyle comes last because it sets Visible on both
            // the grid series and the secondary axis, which must exist by then.
            InitializeLightningSurfaceGridSeries();
            InitializeSecondaryXAxis();

            RegisterSpectrogramChartSurfaceEvents();
            ApplyChartSeriesStyle();
        }

        /// <summary>
        /// Data entry is left to derived types; the protected helpers below map their raw y-values
        /// and build the palette.
        /// </summary>
        public abstract void InsertValuePair(int indexX, int indexZ, TX xValue, float yValue, TZ zValue);

        public abstract void UpdateValuePair(int indexX, int indexZ, TX xValue, float yValue, TZ zValue);

        public abstract void SetAllValues(Point3D<TX, float, TZ>[][] allValues, IReadOnlyFloatRange yRange, AxisDisplayScale yAxisDisplayScale);

        # region Overrides

        /// <summary>
        /// Handlers come off before the secondary axis is removed, so later range changes on the
        /// primary axis or state changes on the surface no longer reach this adapter's series or
        /// axis. The base call then marks the adapter disposed.
        /// </summary>
        public override void Dispose()
        {
            UnregisterSpectrogramChartSurfaceEvents();
            UnregisterXAxisEvents();

            ViewXy.XAxes.Remove(SecondaryXAxis);

            base.Dispose();
        }

        # endregion

        # region Protected methods

        /// <summary>
        /// Clears every step, the sentinel colours included, until RefreshColorPalette rebuilds
        /// them.
        /// </summary>
        protected void ResetColorPalette()
        {
            InvokeIfRequired(() =>
            {
                LightningChart.BeginUpdate();
                try
                {
                    LightningIntensityGridSeries.ValueRangePalette.Steps.Clear();
                }
                finally
                {
                    LightningChart.EndUpdate();
                }
            });
        }

        /// <summary>
        /// Rebuilds the palette: 21 gradient steps from minValue to maxValue (or their log10 on a
        /// logarithmic scale), then steps for yValueBelowMin, yValueAboveMax and
        /// yValueNoMeasurement. Those three should be the same numbers passed to
        /// GetDisplayYValue(s), so that substituted cells get their own colours. If minValue
        /// exceeds maxValue, it throws NotSupportedException after clearing the steps, and the
        /// finally still ends the update.
        /// </summary>
        protected void RefreshColorPalette(float minValue, float maxValue, AxisDisplayScale axisDisplayScale, float yValueNoMeasurement, float yValueAboveMax, float yValueBelowMin)
        {
            // Looked up before the invoke. SingleOrDefault gives null when there is no amplitude
            // dimension and throws if there are several. The dimension's full display range is
            // used only by the logarithmic branch.
            var amplitudeDimension = ChartSurface.Surface.Dimensions.OfType<SurfaceValueDimension>()
                .SingleOrDefault(a => a.SeriesDimensionType.Equals(SeriesDimensionType.Amplitude));

            InvokeIfRequired(() =>
            {
                LightningChart.BeginUpdate();
                try
                {
                    var palette = LightningIntensityGridSeries.ValueRangePalette;

                    palette.Steps.Clear();

                    float dataMinValue, dataMaxValue;
                    if(amplitudeDimension == null)
                    {
                        // Fallback data range when there is no amplitude dimension: 10 × 0.00001 =
                        // 0.0001 up to 10.
                        dataMaxValue = 10f;
                        dataMinValue = dataMaxValue * 0.00001f;
                    }
                    else
                    {
                        dataMinValue = amplitudeDimension.FullDisplayRange.Min;
                        dataMaxValue = amplitudeDimension.FullDisplayRange.Max;
                    }

                    if(minValue > maxValue)
                    {
                        throw new NotSupportedException($"minValue={minValue}>maxValue={maxValue}");
                    }

                    // Equal bounds give a single white step at that value, where a zero stepDelta
                    // would otherwise stack all 21 steps on it.
                    if(float.Equals(minValue, maxValue))
                    {
                        double minValueDbl = minValue;
                        var color = Color.White;
                        palette.Steps.Add(new PaletteStep(palette, color, minValueDbl));
                    }
                    else
                    {
                        switch(axisDisplayScale)
                        {
                            case AxisDisplayScale.Linear:
                            default:
                            {
                                // Color steps over a linear y-value scale.
                                try
                                {
                                    // Example: minValue 0 and maxValue 100 give stepDelta 5 and
                                    // steps at 0, 5, …, 100. Steps 0 to 4 ramp up from black at
                                    // hue 240, and the later steps sweep the hue.
                                    var stepDelta = (maxValue - minValue) / COLOR_SCALE_NB_PALETTE_STEPS;
                                    palette.MinValue = minValue;
                                    for(double step = 0; step < COLOR_SCALE_NB_PALETTE_STEPS + 1; step++)
                                    {
                                        var stepValue = minValue + step * stepDelta;
                                        var color = ColorHelper.HSL2Color(GetColorScaleHue(step), 1, GetColorScaleLightness(step));
                                        palette.Steps.Add(new PaletteStep(palette, color, stepValue));
                                    }
                                }
                                catch(Exception e)
                                {
                                    // Logged, not rethrown: steps added before the failure stay,
                                    // and the sentinel steps below are still appended.
                                    _logger.Error(e, global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.LogErrorLogErrorComputingPaletteStepsLin, minValue, maxValue);
                                }
                            }
                                break;
                            case AxisDisplayScale.Logarithmic:
                            {
                                try
                                {
                                    // minValue and maxValue are overwritten with the helper's
                                    // output, which takes the data range into account. Math.Log10
                                    // of a value at or below zero would give -Infinity or NaN.
                                    AxisScaleHelper.GetLogarithmicScaleRange(
                                        minValue,
                                        maxValue,
                                        dataMinValue,
                                        dataMaxValue,
                                        out minValue,
                                        out maxValue
                                    );

                                    // Color steps over a logarithmic y-value scale.
                                    minValue = (float)Math.Log10(minValue);
                                    // Example: if the helper yields 0.01 and 100, the bounds
                                    // become -2 and 2, giving stepDelta 0.2 and steps at -2, -1.8,
                                    // …, 2. The palette values are therefore in log10 units.
                                    maxValue = (float)Math.Log10(maxValue);
                                    var stepDelta = (maxValue - minValue) / COLOR_SCALE_NB_PALETTE_STEPS;
                                    palette.MinValue = minValue;
                                    for(double step = 0; step < COLOR_SCALE_NB_PALETTE_STEPS + 1; step++)
                                    {
                                        var stepValue = minValue + step * stepDelta;
                                        var color = ColorHelper.HSL2Color(GetColorScaleHue(step), 1, GetColorScaleLightness(step));
                                        palette.Steps.Add(new PaletteStep(palette, color, stepValue));
                                    }

                                    break;
                                }
                                catch(Exception e)
                                {
                                    // The logged bounds are whatever minValue and maxValue held at
                                    // the failure, which may already be replaced or in log units.
                                    _logger.Error(e, global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.LogErrorLogErrorComputingPaletteStepsLog, minValue, maxValue);
                                    break;
                                }
                            }
                        }
                    }

                    // Color steps below min and above max
                    palette.Steps.Add(new PaletteStep(palette, LigthningChartSettings.Default.SpectrogramColorBelowMin, yValueBelowMin));
                    palette.Steps.Add(new PaletteStep(palette, LigthningChartSettings.Default.SpectrogramColorAboveMax, yValueAboveMax));

                    // Color step indicating no measurement
                    palette.Steps.Add(new PaletteStep(palette, LigthningChartSettings.Default.SpectrogramColorNoMeasurment, yValueNoMeasurement));

                    // Marks only the colours for recomputation, so the new steps show on the
                    // current data.
                    LightningIntensityGridSeries.InvalidateColorsOnly();
                }
                finally
                {
                    LightningChart.EndUpdate();
                }
            });
        }

        /// <summary>
        /// Maps each raw value through GetDisplayYValue into a new double array of the same length;
        /// an empty list gives an empty array.
        /// </summary>
        protected static double[] GetDisplayYValues(IReadOnlyList<float> yValues, IReadOnlyFloatRange yRange, float yValueNoMeasurementToSet, float yValueAboveMaxToSet, float yValueBelowMinToSet, bool isFullYRangeDisplayed)
        {
            var displayYValues = new double[yValues.Count];
            for(int i = 0; i < yValues.Count; i++)
            {
                displayYValues[i] = GetDisplayYValue(yValues[i], yRange, yValueNoMeasurementToSet, yValueAboveMaxToSet, yValueBelowMinToSet, isFullYRangeDisplayed);
            }

            return displayYValues;
        }

        /// <summary>
        /// NaN is tested first because it fails every comparison and would otherwise pass through
        /// unchanged. With the full range displayed, only NaN is substituted and yRange isn't read.
        /// Otherwise, for yRange 0 to 100: 120 gives yValueAboveMax, -5 gives yValueBelowMin, and 0
        /// and 100 stay as they are, since both bounds are inclusive.
        /// </summary>
        protected static float GetDisplayYValue(float realYValue, IReadOnlyFloatRange yRange, float yValueNoMeasurement, float yValueAboveMax, float yValueBelowMin, bool isFullYRangeDisplayed)
        {
            float displayYValue;
            if(isFullYRangeDisplayed)
            {
                displayYValue = float.Equals(realYValue, YVALUE_NO_MEASUREMENT)
                    ? yValueNoMeasurement
                    : realYValue;
            }
            else
            {
                if(float.Equals(realYValue, YVALUE_NO_MEASUREMENT))
                {
                    displayYValue = yValueNoMeasurement;
                }
                else if(realYValue > yRange.Max)
                {
                    displayYValue = yValueAboveMax;
                }
                else if(realYValue < yRange.Min)
                {
                    displayYValue = yValueBelowMin;
                }
                else
                {
                    displayYValue = realYValue;
                }
            }

            return displayYValue;
        }

        # endregion

        #region Private methods

        /// <summary>
        /// Runs before the secondary axis is created and before the event subscriptions. It builds
        /// the view's only intensity series, bound to the primary axes.
        /// </summary>
        private void InitializeLightningSurfaceGridSeries()
        {
            InvokeIfRequired(() =>
            {
                LightningChart.BeginUpdate();
                try
                {
                    LightningIntensityGridSeries = new IntensityGridSeries(ViewXy, XAxis, YAxis)
                    {
                        Title = { Text = string.Empty },
                        PixelRendering = true,
                        AllowUserInteraction = false,
                        WireframeType = SurfaceWireframeType.None,
                        ContourLineType = ContourLineTypeXY.None,
                        Data = null
                    };

                    // Needs LightningIntensityGridSeries to be assigned already, because the
                    // palette is constructed for that series.
                    InitializeColorPalette();
                    // Any series already in the view is dropped, so this adapter's series is the
                    // only one.
                    ViewXy.IntensityGridSeries.Clear();
                    ViewXy.IntensityGridSeries.Add(LightningIntensityGridSeries);
                    RefreshColorScaleTitle();
                }
                finally
                {
                    LightningChart.EndUpdate();
                }
            });
        }

        private void InitializeColorPalette()
        {
            // Gradient type with no steps; RefreshColorPalette fills them in later.
            var valueRangePalette = new ValueRangePalette(LightningIntensityGridSeries)
            {
                Type = PaletteType.Gradient
            };
            valueRangePalette.Steps.Clear();
            LightningIntensityGridSeries.ValueRangePalette = valueRangePalette;
        }

        private void InitializeSecondaryXAxis()
        {
            InvokeIfRequired(() =>
            {
                LightningChart.BeginUpdate();
                try
                {
                    // Has no visible line, labels or title, and ignores user zoom and scroll. It
                    // only mirrors the primary X range, with custom ticks enabled.
                    SecondaryXAxis = new AxisX(ViewXy)
                    {
                        AllowUserInteraction = false,
                        AllowScaling = false,
                        AllowScrolling = false,
                        AutoFormatLabels = false,
                        CustomTicksEnabled = true,
                        AxisColor = Color.Transparent,
                        LabelsVisible = false,
                        Title = { Visible = false },
                        ScrollMode = XAxisScrollMode.None,
                        RangeRevertEnabled = false
                    };

                    ViewXy.XAxes.Add(SecondaryXAxis);
                }
                finally
                {
                    LightningChart.EndUpdate();
                }
            });

            // Synchronized before subscribing so the axes start out equal; after that, every
            // primary RangeChanged copies the range again.
            SynchronizePrimaryAndSecondaryXAxisRanges();
            RegisterXAxisEvents();
        }

        /// <summary>
        /// Reads only Visible, so a selection change reapplies the same visibility. It needs both
        /// the grid series and the secondary axis to exist already.
        /// </summary>
        private void ApplyChartSeriesStyle()
        {
            InvokeIfRequired(() =>
            {
                LightningChart.BeginUpdate();
                try
                {
                    LightningIntensityGridSeries.Visible = SpectrogramChartSurface.Visible;
                    SecondaryXAxis.Visible = SpectrogramChartSurface.Visible;
                }
                finally
                {
                    LightningChart.EndUpdate();
                }
            });
        }

        /// <summary>
        /// Indices below 5 are clamped to 5, so steps 0 to 5 share hue 240. Example: step 10 gives
        /// 5/15 × 180 + 240 = 300; step 15 gives 360, which rolls over to 0; step 20 gives 420,
        /// which rolls over to 60 and is returned as 60/360 ≈ 0.167.
        /// </summary>
        private static double GetColorScaleHue(double i)
        {
            if(i < COLOR_SCALE_BLACK_STEP_SIZE)
            {
                i = COLOR_SCALE_BLACK_STEP_SIZE;
            }

            var hue = ((i - COLOR_SCALE_BLACK_STEP_SIZE) / (COLOR_SCALE_NB_PALETTE_STEPS - COLOR_SCALE_BLACK_STEP_SIZE)) * COLOR_SCALE_HUE_USED_RANGE + COLOR_SCALE_HUE_START_RANGE;
            if(hue >= COLOR_SCALE_HUE_FULL_RANGE) // roll over the 360°
            {
                hue -= COLOR_SCALE_HUE_FULL_RANGE;
            }

            return hue / COLOR_SCALE_HUE_FULL_RANGE; // return in [0,1]
        }

        /// <summary>
        /// Steps 0 to 4 give lightness 0, 0.1, 0.2, 0.3 and 0.4, starting from black in HSL. From
        /// step 5 on, lightness stays at 0.5, the full-colour level.
        /// </summary>
        private static double GetColorScaleLightness(double i)
        {
            if(i >= COLOR_SCALE_BLACK_STEP_SIZE)
            {
                return 0.5;
            }

            return (i / COLOR_SCALE_BLACK_STEP_SIZE) / 2;
        }

        /// <summary>
        /// The title is computed on the calling thread and only the assignment is marshalled. An
        /// unknown ValueMode throws before the chart is touched, and a missing surface or Y
        /// dimension clears the title.
        /// </summary>
        private void RefreshColorScaleTitle()
        {
            if(SpectrogramChartSurface?.YSurfaceDimension == null)
            {
                InvokeIfRequired(() =>
                {
                    LightningChart.BeginUpdate();
                    try
                    {
                        LightningIntensityGridSeries.Title.Text = string.Empty;
                    }
                    finally
                    {
                        LightningChart.EndUpdate();
                    }
                });
                return;
            }

            string title;
            switch(SpectrogramChartSurface.YSurfaceDimension.ValueMode)
            {
                case ValueMode.EngineeringUnits:
                    title = SpectrogramChartSurface.YSurfaceDimension.ValueAxis == null
                        ? string.Empty
                        : SpectrogramChartSurface.YSurfaceDimension.ValueAxis.GetTitle();
                    break;
                case ValueMode.Decibels:
                {
                    // A missing axis or quantity leaves the name empty, so the title becomes just
                    // the bracketed decibel label.
                    string name = SpectrogramChartSurface.YSurfaceDimension.ValueAxis == null || SpectrogramChartSurface.YSurfaceDimension.ValueAxis.PhysicalQuantity == null
                        ? string.Empty
                        : SpectrogramChartSurface.YSurfaceDimension.ValueAxis.PhysicalQuantity.Name;
                    title = name + " [" + Plot.Properties.Resources.Decibel + "]";
                    break;
                }
                case ValueMode.Fsd:
                    title = Plot.Properties.Resources.AxisTitleFSD;
                    break;
                default:
                    throw new NotSupportedException($"{nameof(SpectrogramChartSurface.YSurfaceDimension.ValueMode)}={SpectrogramChartSurface.YSurfaceDimension.ValueMode}");
            }

            InvokeIfRequired(() =>
            {
                LightningChart.BeginUpdate();
                try
                {
                    LightningIntensityGridSeries.Title.Text = title;
                }
                finally
                {
                    LightningChart.EndUpdate();
                }
            });
        }
        
        private void SynchronizePrimaryAndSecondaryXAxisRanges()
        {
            // Copies the primary axis's current bounds; called once at setup and again on each
            // primary range change.
            SecondaryXAxis.SetRange(XAxis.Minimum, XAxis.Maximum);
        }

        # endregion

        # region Events

        /// <summary>
        /// Only a null surface is guarded; YSurfaceDimension is dereferenced directly, so it must
        /// exist here.
        /// </summary>
        private void RegisterSpectrogramChartSurfaceEvents()
        {
            if(SpectrogramChartSurface == null)
            {
                return;
            }
            SpectrogramChartSurface.YSurfaceDimension.UnitChanged += OnYSurfaceDimensionUnitChanged;
            SpectrogramChartSurface.YSurfaceDimension.RectifierChanged += OnYSurfaceDimensionRectifierChanged;
            SpectrogramChartSurface.YSurfaceDimension.ValueModeChanged += OnYSurfaceDimensionValueModeChanged;
            SpectrogramChartSurface.VisibleStateChanged += OnSpectrogramChartSurfaceVisibleStateChanged;
            SpectrogramChartSurface.SelectedStateChanged += OnSpectrogramChartSurfaceSelectedStateChanged;
        }

        private void UnregisterSpectrogramChartSurfaceEvents()
        {
            if(SpectrogramChartSurface == null)
            {
                return;
            }
            SpectrogramChartSurface.YSurfaceDimension.UnitChanged -= OnYSurfaceDimensionUnitChanged;
            SpectrogramChartSurface.YSurfaceDimension.RectifierChanged -= OnYSurfaceDimensionRectifierChanged;
            SpectrogramChartSurface.YSurfaceDimension.ValueModeChanged -= OnYSurfaceDimensionValueModeChanged;
            SpectrogramChartSurface.YSurfaceDimension.DecimalPlacesChanged -= OnYSurfaceDimensionDecimalPlacesChanged;
            SpectrogramChartSurface.VisibleStateChanged -= OnSpectrogramChartSurfaceVisibleStateChanged;
            SpectrogramChartSurface.SelectedStateChanged -= OnSpectrogramChartSurfaceSelectedStateChanged;
        }

        private void RegisterXAxisEvents()
        {
            if(XAxis == null)
            {
                return;
            }

            XAxis.RangeChanged += OnPrimaryXAxisRangeChanged;
        }

        private void UnregisterXAxisEvents()
        {
            if(XAxis == null)
            {
                return;
            }

            XAxis.RangeChanged -= OnPrimaryXAxisRangeChanged;
        }

        private void OnYSurfaceDimensionDecimalPlacesChanged(object sender, EventArgs e)
        {
            RefreshColorScaleTitle();
        }

        /// <summary>
        /// Value mode, unit and rectifier changes all rebuild the title, because
        /// RefreshColorScaleTitle recomputes it from the dimension's current state.
        /// </summary>
        private void OnYSurfaceDimensionValueModeChanged(object sender, EventArgs e)
        {
            RefreshColorScaleTitle();
        }

        private void OnYSurfaceDimensionRectifierChanged(object sender, EventArgs e)
        {
            RefreshColorScaleTitle();
        }

        private void OnYSurfaceDimensionUnitChanged(object sender, EventArgs e)
        {
            RefreshColorScaleTitle();
        }

        private void OnSpectrogramChartSurfaceSelectedStateChanged(object sender, EventArgs e)
        {
            ApplyChartSeriesStyle();
        }

        private void OnSpectrogramChartSurfaceVisibleStateChanged(object sender, EventArgs e)
        {
            ApplyChartSeriesStyle();
        }

        /// <summary>
        /// Only the range is mirrored; the secondary axis's own scrolling and scaling stay
        /// disabled.
        /// </summary>
        private void OnPrimaryXAxisRangeChanged(object sender, RangeChangedEventArgs e)
        {
            SynchronizePrimaryAndSecondaryXAxisRanges();
        }

        # endregion
    }
}
