/*
 * Holds the horizontal and vertical gap readings of one shaft centerline series at a displayed
 * point in time and keeps them in step with two measurement dimensions. The constructor stores and
 * subscribes to both dimensions, then calls the base Initialize. HandleValueChanged recomputes
 * both gap values for an index through the base GetValue. A unit, rectifier, baseline-mode or
 * full-display-range change on either dimension triggers RefreshValues, and every one of them
 * except the baseline-mode change is also raised again as a plot notification. Dispose detaches
 * the handlers from both dimensions.
 */
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// A shaft centerline shows many gap voltages acquired sequentially over time on the same gap measurement point.
    /// This class implements Measurement values to be displayed on a plot.
    /// </summary>
    public class ShaftCenterlineSingleDataPlotMeasurements : SingleDataPlotMeasurements
    {
        /// <summary>
        /// Gets the shaft centerline horizontal gap value, in <see cref="SingleDataPlotMeasurements.PlotMeasurementDimensions"/>.<see cref="HorizontalGapDimension"/>.Unit.
        /// </summary>
        public float HorizontalGapValue { get; private set; }

        /// <summary>
        /// Gets the horizontal gap measurement dimension.
        /// </summary>
        public SingleDataPlotMeasurementDimension HorizontalGapDimension { get; }

        /// <summary>
        /// Gets the shaft centerline vertical gap value, in <see cref="SingleDataPlotMeasurements.PlotMeasurementDimensions"/>.<see cref="VerticalGapDimension"/>.Unit.
        /// </summary>
        public float VerticalGapValue { get; private set; }

        /// <summary>
        /// Gets the vertical gap measurement dimension.
        /// </summary>
        public SingleDataPlotMeasurementDimension VerticalGapDimension { get; }

        /// <summary>
        /// Builds a new two-element array on each read, horizontal first and vertical second, so
        /// writing into the returned array never replaces the stored dimensions.
        /// </summary>
        public override IEnumerable<SingleDataPlotMeasurementDimension> PlotMeasurementDimensions
        {
            get
            {
                return new[] { HorizontalGapDimension, VerticalGapDimension };
            }
        }

        /// <summary>
        /// The base constructor runs before these null checks, so it already receives the series
        /// when a dimension argument is null and the exception follows.
        /// </summary>
        public ShaftCenterlineSingleDataPlotMeasurements(IShaftCenterlineSeries shaftCenterlineSeries, SingleDataPlotMeasurementDimension horizontalGapMeasurementDimension, SingleDataPlotMeasurementDimension verticalGapMeasurementDimension, DateTime? currentDisplayDateTime)
            : base(shaftCenterlineSeries, currentDisplayDateTime)
        {
            if (horizontalGapMeasurementDimension == null)
            {
                throw new ArgumentNullException(nameof(horizontalGapMeasurementDimension));
            }

            if (verticalGapMeasurementDimension == null)
            {
                throw new ArgumentNullException(nameof(verticalGapMeasurementDimension));
            }

            // Both dimensions are assigned and subscribed before Initialize, so any override
            // reached during initialization sees them set, including HandleValueChanged, which
            // dereferences both.
            HorizontalGapDimension = horizontalGapMeasurementDimension;
            VerticalGapDimension = verticalGapMeasurementDimension;

            RegisterHorizontalGapMeasurementDimensionEvents();
            RegisterVerticalGapMeasurementDimensionEvents();
            Initialize();
        }

        /// <summary>
        /// Answers only the two gap types: MeasurementDataType.HorizontalGap returns
        /// HorizontalGapValue, while any other type throws NotSupportedException instead of
        /// returning a default. TryGetValueInfos checks a type without throwing.
        /// </summary>
        public override float GetValue(MeasurementDataType measurementDataType)
        {
            switch (measurementDataType)
            {
                case MeasurementDataType.HorizontalGap:
                    return HorizontalGapValue;
                case MeasurementDataType.VerticalGap:
                    return VerticalGapValue;
                default:
                    throw new NotSupportedException($"The value of the measurement data type '{measurementDataType}' is not supported.");
            }
        }

        /// <summary>
        /// Counterpart of GetValue that does not throw and also hands back the PhysicalQuantityInfo
        /// of the dimension that matches the requested type.
        /// </summary>
        public override bool TryGetValueInfos(MeasurementDataType measurementDataType, out float value, out PhysicalQuantityInfo physicalQuantityInfo)
        {
            // The out parameters are preset so that they hold float.MinValue and null when an
            // unsupported type makes the method return false.
            value = float.MinValue;
            physicalQuantityInfo = null;
            switch (measurementDataType)
            {
                case MeasurementDataType.HorizontalGap:
                    value = HorizontalGapValue;
                    physicalQuantityInfo = HorizontalGapDimension.PhysicalQuantityInfo;
                    return true;
                case MeasurementDataType.VerticalGap:
                    value = VerticalGapValue;
                    physicalQuantityInfo = VerticalGapDimension.PhysicalQuantityInfo;
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Calls the base Dispose first and then detaches from both dimensions; the dimensions
        /// themselves are not disposed here and remain with whoever created them.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            UnregisterHorizontalGapMeasurementDimensionEvents();
            UnregisterVerticalGapMeasurementDimensionEvents();
        }

        /// <summary>
        /// Replaces both gap values on every call, passing the dimension, that dimension's current
        /// IsInFullDisplayRange flag, the index and false to the base GetValue overload.
        /// </summary>
        protected override void HandleValueChanged(double index)
        {
            HorizontalGapValue = GetValue(HorizontalGapDimension, HorizontalGapDimension.PhysicalQuantityInfo.IsInFullDisplayRange, index, false);
            VerticalGapValue = GetValue(VerticalGapDimension, VerticalGapDimension.PhysicalQuantityInfo.IsInFullDisplayRange, index, false);
        }

        /// <summary>
        /// The same four handlers are attached to both dimensions; each typed handler receives the
        /// changing dimension as sender, and forwarding that sender is how notifications tell
        /// horizontal from vertical.
        /// </summary>
        private void RegisterHorizontalGapMeasurementDimensionEvents()
        {
            HorizontalGapDimension.UnitChanged += OnMeasurementDimensionUnitChanged;
            HorizontalGapDimension.RectifierChanged += OnMeasurementDimensionRectifierChanged;
            HorizontalGapDimension.BaseLineModeChanged += OnBaseLineModeChanged;
            HorizontalGapDimension.PhysicalQuantityInfoIsInFullDisplayRangeChanged += OnMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged;
        }

        /// <summary>
        /// Must remove exactly the handlers added by the matching Register method; otherwise the
        /// dimension keeps a reference to this object and goes on calling it after disposal.
        /// </summary>
        private void UnregisterHorizontalGapMeasurementDimensionEvents()
        {
            HorizontalGapDimension.UnitChanged -= OnMeasurementDimensionUnitChanged;
            HorizontalGapDimension.RectifierChanged -= OnMeasurementDimensionRectifierChanged;
            HorizontalGapDimension.BaseLineModeChanged -= OnBaseLineModeChanged;
            HorizontalGapDimension.PhysicalQuantityInfoIsInFullDisplayRangeChanged -= OnMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged;
        }

        private void RegisterVerticalGapMeasurementDimensionEvents()
        {
            VerticalGapDimension.UnitChanged += OnMeasurementDimensionUnitChanged;
            VerticalGapDimension.RectifierChanged += OnMeasurementDimensionRectifierChanged;
            VerticalGapDimension.BaseLineModeChanged += OnBaseLineModeChanged;
            VerticalGapDimension.PhysicalQuantityInfoIsInFullDisplayRangeChanged += OnMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged;
        }

        private void UnregisterVerticalGapMeasurementDimensionEvents()
        {
            VerticalGapDimension.UnitChanged -= OnMeasurementDimensionUnitChanged;
            VerticalGapDimension.RectifierChanged -= OnMeasurementDimensionRectifierChanged;
            VerticalGapDimension.BaseLineModeChanged -= OnBaseLineModeChanged;
            VerticalGapDimension.PhysicalQuantityInfoIsInFullDisplayRangeChanged -= OnMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged;
        }

        /// <summary>
        /// Refresh runs before the notification, so listeners reacting to the new unit read values
        /// already refreshed for it.
        /// </summary>
        private void OnMeasurementDimensionUnitChanged(SingleDataPlotMeasurementDimension singleDataPlotMeasurementDimension, EventArgs eventArgs)
        {
            RefreshValues();
            NotifyPlotMeasurementDimensionUnitChanged(singleDataPlotMeasurementDimension, eventArgs);
        }

        private void OnMeasurementDimensionRectifierChanged(SingleDataPlotMeasurementDimension singleDataPlotMeasurementDimension, EventArgs eventArgs)
        {
            RefreshValues();
            NotifyPlotMeasurementDimensionRectifierChanged(singleDataPlotMeasurementDimension, eventArgs);
        }

        /// <summary>
        /// Subscribed through a plain EventHandler, so the sender arrives as object; only the
        /// values are refreshed and no plot notification is raised for a baseline change.
        /// </summary>
        private void OnBaseLineModeChanged(object sender, EventArgs e)
        {
            RefreshValues();
        }

        private void OnMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged(SingleDataPlotMeasurementDimension singleDataPlotMeasurementDimension, EventArgs eventArgs)
        {
            RefreshValues();
            NotifyPlotMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged(singleDataPlotMeasurementDimension, eventArgs);
        }
    }
}
