/*
 * Auto-scales and keeps in step the value axes of an orbit plot, whose axes the plot model sorts
 * into position groups by id. RefreshRanges gives every Auto axis a range centred on a fixed
 * point. In engineering units the centre is zero; in FSD mode it is 50. Either way, an orbit trace
 * stays centred and both directions share one scale. Zoom and view-reset events from the axes are
 * routed by group. A zoom on one main axis scales both main axes. A zoom on a waveform Y axis
 * scales only its own group. A reset on any axis resets all axes. Handlers are detached around
 * every change this class makes to an axis.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Client.Plot;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    public class OrbitValueAxisAutoScaleManager : ValueAxisAutoScaleManagerBase, IValueAxisAutoScaleManager
    {
        /// <summary>
        /// Extra fraction added to the symmetric range: 10% of the half-range in engineering units,
        /// and 10% of the full span, split over both ends, in FSD.
        /// </summary>
        private const float AXIS_SCALE_INCREASE_PRECENT = 0.1f;
        /// <summary>
        /// Fixed midpoint of FSD-mode ranges.
        /// </summary>
        private const float FSD_RANGE_CENTER = 50f;

        /// <summary>
        /// Supplies the position group ids that decide which handlers an axis gets and which axes a
        /// zoom affects.
        /// </summary>
        private readonly OrbitPlotModel m_plotModel;

        public OrbitValueAxisAutoScaleManager(OrbitPlotModel plotModel)
        {
            m_plotModel = plotModel;
        }

        public void RefreshRanges(ValueMode valueMode)
        {
            Lock.EnterReadLock();

            try
            {
                Dictionary<ValueAxis, FloatRange> valueAxisRanges = BuildAxisRanges(valueMode);
                if (!valueAxisRanges.Any())
                {
                    return;
                }

                if (valueAxisRanges.Keys.Select((a) => a.ValueMode).Distinct().Count() > 1)
                {
                    throw new InvalidOperationException("All axis within one group must have the same ValueMode.");
                }

                Range<float> range;

                // The check above guarantees all keys share one value mode, so the first axis
                // stands for the group.
                ValueAxis valueAxis = valueAxisRanges.Keys.First();
                switch (valueAxis.ValueMode)
                {
                    case ValueMode.EngineeringUnits:
                        if (!GetEngineeringUnitRange(valueAxisRanges, out range))
                        {
                            return;
                        }
                        break;
                    case ValueMode.Fsd:
                        if (!GetFsdRange(valueAxisRanges, out range))
                        {
                            return;
                        }
                        break;
                    default:
                        throw new NotSupportedException($"ValueMode {valueAxis.ValueMode} is not supported");
                }

                foreach (KeyValuePair<ValueAxis, FloatRange> kvp in valueAxisRanges)
                {
                    if (kvp.Key.MaxScaleMode == ScaleMode.Auto)
                    {
                        // The handlers are detached while the range is written and attached again
                        // afterwards. Any zoom or reset event the write raises therefore does not
                        // re-enter this class and spread to other axes.
                        UnregisterValueAxisEvents(kvp.Key);
                        kvp.Key.RangeMax = range.Max;
                        RegisterValueAxisEvents(kvp.Key);
                    }

                    if (kvp.Key.MinScaleMode == ScaleMode.Auto)
                    {
                        UnregisterValueAxisEvents(kvp.Key);
                        kvp.Key.RangeMin = range.Min;
                        RegisterValueAxisEvents(kvp.Key);
                    }
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Attaches handlers by position group. Main X and main Y share one handler pair, so they
        /// zoom together. Axes in any other group get no handlers. UnregisterValueAxisEvents must
        /// choose the same pair, or detaching would leave a handler attached.
        /// </summary>
        protected override void RegisterValueAxisEvents(ValueAxis axis)
        {
            if (axis.AxisPositionGroup.Id == m_plotModel.OrbitMainXAxisPositionGroupId ||
                axis.AxisPositionGroup.Id == m_plotModel.OrbitMainYAxisPositionGroupId)
            {
                axis.ZoomRangeChanged += OnOrbitMainZoomRangeChanged;
                axis.ViewRangeReset += OnOrbitMainAxisViewRangeReset;
            }
            else if (axis.AxisPositionGroup.Id == m_plotModel.OrbitXWaveformYAxisPositionGroupId)
            {
                axis.ZoomRangeChanged += OnOrbitXWaveformYAxisZoomRangeChanged;
                axis.ViewRangeReset += OnOrbitXWaveformYAxisViewRangeReset;
            }
            else if (axis.AxisPositionGroup.Id == m_plotModel.OrbitYWaveformYAxisPositionGroupId)
            {
                axis.ZoomRangeChanged += OnOrbitYWaveformYAxisZoomRangeChanged;
                axis.ViewRangeReset += OnOrbitYWaveformYAxisViewRangeReset;
            }
        }

        protected override void UnregisterValueAxisEvents(ValueAxis axis)
        {
            if (axis.AxisPositionGroup.Id == m_plotModel.OrbitMainXAxisPositionGroupId ||
                axis.AxisPositionGroup.Id == m_plotModel.OrbitMainYAxisPositionGroupId)
            {
                axis.ZoomRangeChanged -= OnOrbitMainZoomRangeChanged;
                axis.ViewRangeReset -= OnOrbitMainAxisViewRangeReset;
            }
            else if (axis.AxisPositionGroup.Id == m_plotModel.OrbitXWaveformYAxisPositionGroupId)
            {
                axis.ZoomRangeChanged -= OnOrbitXWaveformYAxisZoomRangeChanged;
                axis.ViewRangeReset -= OnOrbitXWaveformYAxisViewRangeReset;
            }
            else if (axis.AxisPositionGroup.Id == m_plotModel.OrbitYWaveformYAxisPositionGroupId)
            {
                axis.ZoomRangeChanged -= OnOrbitYWaveformYAxisZoomRangeChanged;
                axis.ViewRangeReset -= OnOrbitYWaveformYAxisViewRangeReset;
            }
        }

        private void OnOrbitYWaveformYAxisViewRangeReset(object sender, EventArgs eventArgs)
        {
            HandleAxisViewRangeReset();
        }

        private void OnOrbitXWaveformYAxisViewRangeReset(object sender, EventArgs eventArgs)
        {
            HandleAxisViewRangeReset();
        }

        private void OnOrbitMainAxisViewRangeReset(object sender, EventArgs eventArgs)
        {
            HandleAxisViewRangeReset();
        }

        private void OnOrbitMainZoomRangeChanged(object sender, EventArgs eventArgs)
        {
            // The event's sender is treated as the new zoom range itself. Anything that is not a
            // valid Range<float> is ignored.
            Range<float> zoomRange = sender as Range<float>;
            if (zoomRange == null || !zoomRange.IsValid)
            {
                return;
            }

            Lock.EnterReadLock();

            try
            {
                // Both main groups are taken, so zooming the orbit's X axis also zooms its Y axis
                // by the same factor and the orbit keeps its aspect.
                IEnumerable<ValueAxis> valueAxes = ValueAxes.Where((a) => a.AxisPositionGroup.Id == m_plotModel.OrbitMainXAxisPositionGroupId || a.AxisPositionGroup.Id == m_plotModel.OrbitMainYAxisPositionGroupId);
                HandleAxisZoomRangeChanged(zoomRange, valueAxes);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private void OnOrbitXWaveformYAxisZoomRangeChanged(object sender, EventArgs eventArgs)
        {
            Range<float> zoomRange = sender as Range<float>;
            if (zoomRange == null || !zoomRange.IsValid)
            {
                return;
            }

            Lock.EnterReadLock();

            try
            {
                // Only the X waveform's own Y axes follow a zoom on that group.
                IEnumerable<ValueAxis> valueAxes = ValueAxes.Where((a) => a.AxisPositionGroup.Id == m_plotModel.OrbitXWaveformYAxisPositionGroupId);
                HandleAxisZoomRangeChanged(zoomRange, valueAxes);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private void OnOrbitYWaveformYAxisZoomRangeChanged(object sender, EventArgs eventArgs)
        {
            Range<float> zoomRange = sender as Range<float>;
            if (zoomRange == null || !zoomRange.IsValid)
            {
                return;
            }

            Lock.EnterReadLock();

            try
            {
                IEnumerable<ValueAxis> valueAxes = ValueAxes.Where((a) => a.AxisPositionGroup.Id == m_plotModel.OrbitYWaveformYAxisPositionGroupId);
                HandleAxisZoomRangeChanged(zoomRange, valueAxes);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Brings each given axis to the span of zoomRange by zooming by the ratio of spans. Only
        /// the span is matched, not the position.
        /// </summary>
        private void HandleAxisZoomRangeChanged(Range<float> zoomRange, IEnumerable<ValueAxis> valueAxes)
        {
            if (zoomRange == null || !zoomRange.IsValid)
            {
                return;
            }

            float zoomRangeRange = zoomRange.Max - zoomRange.Min;

            Lock.EnterReadLock();

            try
            {
                foreach (ValueAxis axis in valueAxes)
                {
                    // If ZoomRange is not valid, fallback to the Range.
                    IReadOnlyFloatRange axisRange = axis.ZoomRange;
                    // Fallback
                    if (!axisRange.IsValid)
                    {
                        // An axis that has never been zoomed has no valid ZoomRange, so its full
                        // Range gives the current span.
                        axisRange = axis.Range;
                    }
                    // Calculate the ranges.
                    float currentRange = axisRange.Max - axisRange.Min;

                    float rangeDelta = currentRange - zoomRangeRange;
                    // A positive delta means the axis shows more than the target, so it zooms in.
                    // A negative one means it zooms out. Equal spans leave the axis alone.
                    // Example: target span 20 on an axis spanning 40 calls ZoomIn(0.5). On one
                    // spanning 10 it calls ZoomOut(2).
                    if (rangeDelta > 0)
                    {
                        UnregisterValueAxisEvents(axis);
                        axis.ZoomIn(zoomRangeRange / currentRange);
                        RegisterValueAxisEvents(axis);
                    }
                    else if (rangeDelta < 0)
                    {
                        UnregisterValueAxisEvents(axis);
                        axis.ZoomOut(zoomRangeRange / currentRange);
                        RegisterValueAxisEvents(axis);
                    }

                }
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Builds a range symmetric about zero from the largest absolute value among ranges that
        /// are valid or empty. Example: -3..8 and -12..5 give 12. That becomes 13.2 with the 10%
        /// margin, so the range is -13.2..13.2. Returns false with NaN bounds when no range
        /// qualifies.
        /// </summary>
        private static bool GetEngineeringUnitRange(Dictionary<ValueAxis, FloatRange> valueAxisRanges, out Range<float> rangeEngineering)
        {
            float? maxEngineering = null;
            foreach (FloatRange axisRange in valueAxisRanges.Values.Where((r) => r.IsValidOrEmpty))
            {
                float maxMin = Math.Abs(axisRange.Min);
                float maxMax = Math.Abs(axisRange.Max);

                float max = Math.Max(maxMin, maxMax);

                if (!maxEngineering.HasValue || maxEngineering.Value < max)
                {
                    maxEngineering = max;
                }
            }

            if (!maxEngineering.HasValue)
            {
                rangeEngineering = new FloatRange(float.NaN, float.NaN);
                return false;
            }

            float maxRange = maxEngineering.Value + maxEngineering.Value * AXIS_SCALE_INCREASE_PRECENT;
            float minRange = maxRange * -1;
            rangeEngineering = new FloatRange(minRange, maxRange);
            return true;
        }

        /// <summary>
        /// Builds a range symmetric about 50 from the largest distance of any bound to 50, then
        /// adds 10% of the span split over both ends. Example: 30..80 gives distances 20 and 30, so
        /// 20..80. Its span is 60, so diff = 3 and the range is 17..83. Returns false with NaN
        /// bounds when no range qualifies.
        /// </summary>
        private static bool GetFsdRange(Dictionary<ValueAxis, FloatRange> valueAxisRanges, out Range<float> rangeFsd)
        {
            float? maxFsd = null;
            foreach (FloatRange axisRange in valueAxisRanges.Values.Where((r) => r.IsValidOrEmpty))
            {
                float minDelta = Math.Abs(axisRange.Min - FSD_RANGE_CENTER);
                float maxDelta = Math.Abs(axisRange.Max - FSD_RANGE_CENTER);

                float maxDeltaFsd = Math.Max(minDelta, maxDelta);

                if (!maxFsd.HasValue || maxFsd.Value < maxDeltaFsd)
                {
                    maxFsd = maxDeltaFsd;
                }
            }

            if (!maxFsd.HasValue)
            {
                rangeFsd = new FloatRange(float.NaN, float.NaN);
                return false;
            }

            float fsdRangeMin = FSD_RANGE_CENTER - maxFsd.Value;
            float fsdRangeMax = FSD_RANGE_CENTER + maxFsd.Value;

            float diff = (fsdRangeMax - fsdRangeMin) * AXIS_SCALE_INCREASE_PRECENT / 2.0f;

            rangeFsd = new FloatRange(fsdRangeMin - diff, fsdRangeMax + diff);
            return true;
        }

        /// <summary>
        /// Shared by all three reset handlers: a reset on any one axis resets the view of every
        /// axis, not only those in the sender's group.
        /// </summary>
        private void HandleAxisViewRangeReset()
        {
            Lock.EnterReadLock();

            try
            {
                foreach (ValueAxis axis in ValueAxes)
                {
                    // The float is boxed for object.Equals, so this is an exact comparison with
                    // 0.0f. Axes whose view span is exactly zero are skipped.
                    if (!(object.Equals(axis.ViewRange.Max - axis.ViewRange.Min, 0.0f)))
                    {
                        UnregisterValueAxisEvents(axis);
                        axis.ResetViewRange();
                        RegisterValueAxisEvents(axis);
                    }
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }
    }
}
