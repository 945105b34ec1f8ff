/*
 * Feeds the float values of a spectrogram surface to its chart adapter. SetAllValues runs under
 * Lock and waits for the adapter if needed. It then takes the Y value range from the Y axis zoom
 * range or its display range and fetches all X/Y/Z points in the Y dimension's value mode. After
 * trimming them with CheckMinValueRange, it passes them on with the axis display scale. Changes of
 * the Y dimension range, the Y axis range or its zoom range only set IsRefreshNeeded; these
 * handlers are attached in the constructor and detached in Dispose.
 */
using System;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    public sealed class SpectrogramChartSurfaceFloat : SpectrogramChartSurface<float, float>
    {
        public SurfaceValueDimension XSurfaceDimension { get; }

        public SurfaceValueDimension ZSurfaceDimension { get; }

        #region Constructor

        public SpectrogramChartSurfaceFloat(Cartesian3DChart chart,
            Surface surface,
            SurfaceValueDimension xSurfaceDimension,
            SurfaceValueDimension ySurfaceDimension,
            SurfaceValueDimension zSurfaceDimension,
            ChartSeriesBaselineMode baselineMode)
            : base(chart, surface, ySurfaceDimension, baselineMode)
        {
            // Only X and Z are null-checked here; the Y dimension goes to the base constructor.
            XSurfaceDimension = xSurfaceDimension ?? throw new ArgumentNullException("xSurfaceDimension");
            ZSurfaceDimension = zSurfaceDimension ?? throw new ArgumentNullException("zSurfaceDimension");

            // Called last, so a null X or Z throws before any handler is attached.
            RegisterRangeEvents();
        }

        #endregion Constructor

        #region Dispose

        public override void Dispose()
        {
            // Handlers are detached after base disposal; UnregisterRangeEvents repeats the same
            // null and type tests that registration used.
            base.Dispose();
            UnregisterRangeEvents();
        }

        #endregion Dispose

        #region SetAllValues

        protected override void SetAllValues()
        {
            lock (Lock)
            {
                // With no adapter yet, one wait is made; if the adapter is still missing
                // afterwards, the method returns without setting any values.
                if (Adapter == null)
                {
                    WaitForAdapterInitialization();

                    if (Adapter == null)
                    {
                        return;
                    }
                }

                // A direct cast: a non-null axis of another type throws InvalidCastException,
                // while a null axis makes the method return without setting values.
                var yValueAxis = (ValueAxis)YSurfaceDimension.Axis;
                if (yValueAxis == null)
                {
                    return;
                }

                // An invalid zoom range, such as when no zoom is set, falls back to the axis
                // display range.
                var valueRange = yValueAxis.ZoomRange;

                if (!valueRange.IsValid)
                {
                    // if there is no zoom range, zoom out extrema is the value range
                    valueRange = AxisScaleHelper.GetValueAxisDisplayRange(yValueAxis);
                }

                // Auto mode uses the top of the Y dimension range, e.g. a range up to 80 gives a
                // reference level of 80; only the two decibel modes pass the level on.
                float referenceLevel = YSurfaceDimension.UseDecibelsAutoReferenceLevel
                    ? YSurfaceDimension.Range.Max
                    : YSurfaceDimension.DecibelsManualReferenceLevel;

                Point3D<float, float, float>[][] valuePointConfigurations;
                // Each mode calls its matching SurfaceSeries getter with the same X, Y and Z
                // dimension types and the same value range; any other mode throws
                // NotSupportedException.
                switch (YSurfaceDimension.ValueMode)
                {
                    case ValueMode.EngineeringUnits:
                        valuePointConfigurations = Surface.SurfaceSeries.GetAllValues<float, float, float>(
                            XSurfaceDimension.SeriesDimension.DimensionType,
                            YSurfaceDimension.SeriesDimension.DimensionType,
                            ZSurfaceDimension.SeriesDimension.DimensionType,
                            valueRange);
                        break;

                    case ValueMode.Fsd:
                        valuePointConfigurations = Surface.SurfaceSeries.GetAllFsdValues<float, float, float>(
                            XSurfaceDimension.SeriesDimension.DimensionType,
                            YSurfaceDimension.SeriesDimension.DimensionType,
                            ZSurfaceDimension.SeriesDimension.DimensionType,
                            valueRange);
                        break;

                    case ValueMode.DecibelsFsd:
                        valuePointConfigurations = Surface.SurfaceSeries.GetAllDecibelFsdValues<float, float, float>(
                            XSurfaceDimension.SeriesDimension.DimensionType,
                            YSurfaceDimension.SeriesDimension.DimensionType,
                            ZSurfaceDimension.SeriesDimension.DimensionType,
                            referenceLevel,
                            valueRange);
                        break;

                    case ValueMode.Decibels:
                        valuePointConfigurations = Surface.SurfaceSeries.GetAllDecibelValues<float, float, float>(
                            XSurfaceDimension.SeriesDimension.DimensionType,
                            YSurfaceDimension.SeriesDimension.DimensionType,
                            ZSurfaceDimension.SeriesDimension.DimensionType,
                            referenceLevel,
                            valueRange);
                        break;

                    default:
                        throw new NotSupportedException(
                            $"Value mode {YSurfaceDimension.ValueMode} not supported");
                }

                // Removing too small values
                var displayRange = CheckMinValueRange(valueRange, valuePointConfigurations);

                // The adapter receives the trimmed display range from CheckMinValueRange, not the
                // raw value range.
                Adapter.SetAllValues(valuePointConfigurations, displayRange, yValueAxis.AxisDisplayScale);
            }
        }

        #endregion SetAllValues

        #region Event Handling

        #region RegisterRangeEvents

        private void RegisterRangeEvents()
        {
            // Each subscription is guarded, so a null range or an axis that is not a ValueAxis
            // simply gets no handler.
            if (YSurfaceDimension != null)
            {
                if (YSurfaceDimension.Range != null)
                {
                    YSurfaceDimension.Range.RangeChanged += OnYSurfaceDimensionRangeChanged;
                }

                if (YSurfaceDimension.Axis is ValueAxis yValueAxis)
                {
                    yValueAxis.ZoomRangeChanged += OnYValueAxisZoomRangeChanged;
                    yValueAxis.RangeChanged += OnYValueAxisRangeChanged;
                }
            }
        }

        #endregion RegisterRangeEvents

        #region UnregisterRangeEvents

        private void UnregisterRangeEvents()
        {
            if (YSurfaceDimension != null)
            {
                if (YSurfaceDimension.Range != null)
                {
                    YSurfaceDimension.Range.RangeChanged -= OnYSurfaceDimensionRangeChanged;
                }

                if (YSurfaceDimension.Axis is ValueAxis yValueAxis)
                {
                    yValueAxis.ZoomRangeChanged -= OnYValueAxisZoomRangeChanged;
                    yValueAxis.RangeChanged -= OnYValueAxisRangeChanged;
                }
            }
        }

        #endregion UnregisterRangeEvents

        #region EventHandler OnYSurfaceDimensionRangeChanged

        /// <summary>
        /// Each handler only sets IsRefreshNeeded and does not recompute values itself.
        /// </summary>
        private void OnYSurfaceDimensionRangeChanged(object sender, System.EventArgs e)
        {
            IsRefreshNeeded = true;
        }

        #endregion EventHandler OnYSurfaceDimensionRangeChanged

        #region EventHandler OnYValueAxisZoomRangeChanged

        /// <summary>
        /// Zoom changes on the Y axis mark the surface for refresh.
        /// </summary>
        private void OnYValueAxisZoomRangeChanged(object sender, System.EventArgs e)
        {
            IsRefreshNeeded = true;
        }

        #endregion EventHandler OnYValueAxisZoomRangeChanged

        #region EventHandler OnYValueAxisRangeChanged

        /// <summary>
        /// Range changes on the Y axis also mark the surface for refresh.
        /// </summary>
        private void OnYValueAxisRangeChanged(object sender, System.EventArgs e)
        {
            IsRefreshNeeded = true;
        }

        #endregion EventHandler OnYValueAxisRangeChanged

        #endregion Event Handling
    }
}
