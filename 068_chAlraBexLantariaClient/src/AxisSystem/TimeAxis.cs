/*
 * Keeps the time axis of a plot in step with the time dimensions attached to it, and tracks four
 * ranges. A manual range holds user limits. The axis range is filled per side from the manual
 * range or from the union of the dimensions' ranges, depending on the scale modes. A view range is
 * the requested visible window. A zoom range is that window clipped to the axis range. Change
 * events chain them: a manual or dimension change updates the axis range, and an axis or view
 * change recomputes the zoom range and raises the matching notification. The settings round-trip
 * through XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    public class TimeAxis : Axis
    {
        /// <summary>
        /// Serialises SetAutoRange, which can be reached from dimension events, scale-mode changes
        /// and dimension add/remove on different threads.
        /// </summary>
        private readonly object _autoRangeLock = new object();

        private const string XML_ELEMENT_TIMEAXIS = "TimeAxis";
        private const string XML_ELEMENT_BASE = "Base";
        private const string XML_ATTRIBUTE_MINMANUALRANGE = "MinManualRange";
        private const string XML_ATTRIBUTE_MAXMANUALRANGE = "MaxManualRange";

        /// <summary>
        /// Smallest view width, in ticks, that SetViewRange enforces when it propagates a sync.
        /// </summary>
        private const long MINIMUM_ZOOM_RANGE_SIZE = 100;

        /// <summary>
        /// Static, so one lock guards the dimension lists of every TimeAxis instance. Recursion is
        /// allowed, so a thread holding it may take it again.
        /// </summary>
        private static readonly ReaderWriterLockSlim _dimensionsLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        /// <summary>
        /// Guarded by _dimensionsLock. Each entry is subscribed to via RegisterTimeDimensionEvents
        /// while it is in the list.
        /// </summary>
        private readonly List<ITimeDimension> _timeDimensions;
        /// <summary>
        /// User-set limits. Each side is copied into _range only while that side's scale mode is
        /// Manual.
        /// </summary>
        private readonly TimeRange _manualRange;
        /// <summary>
        /// Effective data range of the axis. It starts with min at DateTime.MaxValue and max at
        /// DateTime.MinValue until a dimension or manual limit fills it.
        /// </summary>
        private readonly TimeRange _range;
        /// <summary>
        /// Requested visible window. Its changes recompute _zoomRange and raise the view-changed
        /// notification with sync info.
        /// </summary>
        private readonly TimeRange _viewRange;
        /// <summary>
        /// The view window intersected with _range. It is collapsed to min equal to max when the
        /// view is not narrower than the axis range.
        /// </summary>
        private readonly TimeRange _zoomRange;

        /// <summary>
        /// True whenever no valid zoom range exists, that is, the whole axis range is shown.
        /// </summary>
        public override bool FullyDisplayed => !_zoomRange.IsValid;

        public override AxisType Type => AxisType.TimeAxis;

        public override IEnumerable<IDimension> Dimensions
        {
            get
            {
                _dimensionsLock.EnterReadLock();

                try
                {
                    // Returns a snapshot array so callers can enumerate after the read lock is
                    // released while other threads add or remove dimensions.
                    return _timeDimensions.ToArray();
                }
                finally
                {
                    _dimensionsLock.ExitReadLock();
                }
            }
        }

        /// <summary>
        ///     Gets a read-only time range that is set manually (it depends on <see cref="Axis.MinScaleMode" /> and
        ///     <see cref="Axis.MaxScaleMode" /> values).
        /// </summary>
        public IReadOnlyTimeRange ManualRange => _manualRange.ReadOnlyRange;

        /// <summary>
        ///     Gets a read-only range for the time axis.
        /// </summary>
        public IReadOnlyTimeRange Range => _range.ReadOnlyRange;

        /// <summary>
        ///     Gets a read-only range for the time axis view (visible range in the plot).
        /// </summary>
        public IReadOnlyTimeRange ZoomRange => _zoomRange.ReadOnlyRange;

        /// <summary>
        /// The view and zoom ranges start collapsed at DateTime.MinValue in UTC, the same
        /// min-equals-max form that ResetViewRange and UpdateZoomRange write.
        /// </summary>
        public TimeAxis(PlotModel plotModel)
           : base(plotModel)
        {
            _timeDimensions = new List<ITimeDimension>();
            _manualRange = new TimeRange(DateTime.MinValue.ToUniversalTime(), DateTime.MaxValue.ToUniversalTime());
            _range = new TimeRange(GetDefaultMinValue(), GetDefaultMaxValue());

            _viewRange = new TimeRange(DateTime.MinValue.ToUniversalTime(), DateTime.MinValue.ToUniversalTime());
            _zoomRange = new TimeRange(DateTime.MinValue.ToUniversalTime(), DateTime.MinValue.ToUniversalTime());
            
            // Subscriptions are made after all four ranges exist, because the handlers read
            // _range, _viewRange and _zoomRange.
            RegisterManualRangeEvents();
            RegisterViewRangeEvents();
            RegisterRangeEvents();
            RegisterZoomRangeEvents();
        }

        public void AddTimeDimension(ITimeDimension timeDimension)
        {
            if (timeDimension == null)
            {
                throw new ArgumentNullException(StringTable.Get(35198));
            }

            _dimensionsLock.EnterWriteLock();

            try
            {
                // Adding the same dimension twice throws rather than subscribing its range event a
                // second time.
                if (_timeDimensions.Contains(timeDimension))
                {
                    throw new InvalidOperationException(StringTable.Get(46053));
                }

                _timeDimensions.Add(timeDimension);

                // The series dimension type is recomputed under the write lock so it matches the
                // list as changed.
                SeriesDimensionType = GetSeriesDimensionTypeFromDimensions();

                RegisterTimeDimensionEvents(timeDimension);
            }
            finally
            {
                _dimensionsLock.ExitWriteLock();
            }

            // Runs after the write lock is released. It takes the read lock again to rebuild any
            // Auto side of the axis range from the new set of dimensions.
            SetAutoRange();

            NotifyDimensionAdded(timeDimension);
        }

        public void RemoveTimeDimension(ITimeDimension timeDimension)
        {
            if (timeDimension == null)
            {
                throw new ArgumentNullException(StringTable.Get(46039));
            }

            _dimensionsLock.EnterWriteLock();

            try
            {
                // Removing a dimension that is not in the list throws, so every unsubscription
                // matches an earlier subscription.
                if (!_timeDimensions.Contains(timeDimension))
                {
                    throw new InvalidOperationException(StringTable.Get(47023));
                }

                _timeDimensions.Remove(timeDimension);

                SeriesDimensionType = GetSeriesDimensionTypeFromDimensions();

                UnregisterTimeDimensionEvents(timeDimension);
            }
            finally
            {
                _dimensionsLock.ExitWriteLock();
            }

            SetAutoRange();

            NotifyDimensionRemoved(timeDimension);
        }

        /// <summary>
        /// Does nothing unless the view range is valid. Otherwise it collapses the view to the axis
        /// minimum, which in turn collapses the zoom range through OnViewRangeChanged.
        /// </summary>
        public override void ResetViewRange()
        {
            if (!_viewRange.IsValid)
            {
                return;
            }

            _viewRange.SetRange(_range.Min, _range.Min, true);

            NotifyViewRangeReset();
        }

        /// <summary>Applies a zoom factor on the time axis.</summary>
        /// <param name="centerValue">The UTC date used as center value for the zoom.</param>
        /// <param name="zoomFactor">The factor of the time range to apply to the time axis.</param>
        public void ApplyCenteredZoomOnAxis(DateTime centerValue, double zoomFactor)
        {
            // Scales the distances from centerValue to each edge of the current zoom range, or of
            // the axis range if not zoomed. For example, with a range of 1000..2000 ticks, a zoom
            // of 1000..1400, center 1100 and factor 2, the result is 900..1700. That is then
            // shifted right to 1000..1800 to stay inside the range.
            if (!Range.IsValid)
            {
                return;
            }

            // Zooms relative to what is on screen, so repeated calls compound.
            var range = ZoomRange.IsValid ? ZoomRange : Range;

            var min = centerValue.Ticks - (long)((centerValue.Ticks - range.Min.Ticks) * zoomFactor);
            var max = centerValue.Ticks + (long)((range.Max.Ticks - centerValue.Ticks) * zoomFactor);

            var newMin = new DateTime(min, DateTimeKind.Utc);
            var newMax = new DateTime(max, DateTimeKind.Utc);

            // clip zoom to valid range
            if (newMin < Range.Min)
            {
                var oldMin = newMin;
                newMin = Range.Min;
                newMax += Range.Min - oldMin;
            }

            if (newMax > Range.Max)
            {
                var oldMax = newMax;
                newMax = Range.Max;
                newMin -= oldMax - Range.Max;

                // If the window is wider than the axis range, shifting left overshoots, so the min
                // is pinned to the range start.
                if (newMin < Range.Min)
                {
                    newMin = Range.Min;
                }
            }

            if (newMin > Range.Max)
            {
                newMin = Range.Max;
            }

            if (newMax < Range.Min)
            {
                newMax = Range.Min;
            }

            // A window that covers the whole axis range is treated as no zoom, and the view is
            // reset instead of set.
            if (newMin <= Range.Min && newMax >= Range.Max)
            {
                ResetViewRange();
                return;
            }

            SetViewRange(newMin, newMax, true);
        }

        public override void ZoomIn(float zoomFactor)
        {
            // Only factors below 1 narrow the view. The view is shrunk around the midpoint of the
            // current window.
            if (zoomFactor >= 1)
            {
                throw new ArgumentException($"{StringTable.Get(47147)}{zoomFactor}");
            }

            if (!_range.IsValid)
            {
                return;
            }

            var range = _zoomRange.IsValid ? _zoomRange : _range;

            var baseRange = (_range.Max - _range.Min).Ticks;
            var currentRange = (range.Max - range.Min).Ticks;

            var newRange = currentRange * zoomFactor;

            // Limits zoom depth relative to the full axis width via the inherited MIN_ZOOM_FACTOR.
            // For example, a range of 0..1000 with no zoom and a factor of 0.5 gives a new width
            // of 500 and a view of 250..750.
            if (newRange / baseRange < MIN_ZOOM_FACTOR)
            {
                newRange = baseRange * MIN_ZOOM_FACTOR;
            }

            var newMin = range.Min + new TimeSpan((long)((currentRange - newRange) / 2));

            // Writes _viewRange directly, bypassing SetViewRange and its minimum-width widening.
            _viewRange.SetRange(newMin, newMin + new TimeSpan((long)newRange), true);
        }

        public override void ZoomOut(float zoomFactor)
        {
            // Only factors above 1 widen the view. The window grows evenly on both sides about its
            // midpoint.
            if (zoomFactor <= 1)
            {
                throw new ArgumentException($"{StringTable.Get(47220)}{zoomFactor}");
            }

            if (!_range.IsValid)
            {
                return;
            }

            var range = _zoomRange.IsValid ? _zoomRange : _range;

            var baseRange = (_range.Max - _range.Min).Ticks;
            var currentRange = (range.Max - range.Min).Ticks;

            var newRange = currentRange * zoomFactor;

            // Once the widened window would reach the full axis width, the view is reset instead.
            // For example, a zoom of 250..750 in 0..1000 with a factor of 2 resets, while a factor
            // of 1.5 gives 125..875.
            if (newRange >= baseRange)
            {
                ResetViewRange();
                return;
            }

            var newMin = range.Min + new TimeSpan((long)((currentRange - newRange) / 2));

            _viewRange.SetRange(newMin, newMin + new TimeSpan((long)newRange), true);
        }

        public override ZoomSyncEventArgs GetZoomSyncInfo(bool propagateSync)
        {
            // The event carries a TimeRange built from the current view range, plus the propagate
            // flag that tells receivers whether to pass the sync on.
            return new TimeAxisZoomSyncEventArgs(propagateSync, new TimeRange(_viewRange), this, true);
        }

        public void SetManualRange(DateTime min, DateTime max)
        {
            // The MinChanged and MaxChanged handlers apply the change to _range only for sides in
            // Manual mode.
            _manualRange.SetRange(min, max, true);
        }

        /// <summary>
        ///    Sets the view range of the time axis.
        /// </summary>
        /// <param name="min">The new minimum value of the view.</param>
        /// <param name="max">The new maximum value of the view.</param>
        /// <param name="propagateSync">If true, the sync event will be raised, else not.</param>
        public bool SetViewRange(DateTime min, DateTime max, bool propagateSync = true)
        {
            // Narrow windows are widened only when a sync is propagated. Non-propagating calls set
            // the exact range given.
            if (propagateSync)
            {
                // Widens a too-narrow window to MINIMUM_ZOOM_RANGE_SIZE around its center. For
                // example, min 1000 and max 1040 gives a shift of (100 - 40) / 2 = 30, so the
                // window becomes 970..1070.
                if (max < min + TimeSpan.FromTicks(MINIMUM_ZOOM_RANGE_SIZE))
                {
                    min -= TimeSpan.FromTicks((MINIMUM_ZOOM_RANGE_SIZE - max.Ticks + min.Ticks) / 2);
                    max = min + TimeSpan.FromTicks(MINIMUM_ZOOM_RANGE_SIZE);
                }
            }

            return _viewRange.SetRange(min, max, propagateSync);
        }

        public override void ReadXml(XmlReader reader)
        {
            // Walks every remaining node of the reader and acts only on TimeAxis and Base
            // elements, so the reader ends up at the end of its input.
            do
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }

                switch (reader.LocalName)
                {
                    case XML_ELEMENT_TIMEAXIS:
                        {
                            string temp = reader.GetAttribute(XML_ATTRIBUTE_MINMANUALRANGE);
                            if (!string.IsNullOrEmpty(temp))
                            {
                                // Manual limits are stored as UTC tick counts. A missing or empty
                                // attribute leaves the current limit unchanged.
                                _manualRange.Min = new DateTime(long.Parse(temp), DateTimeKind.Utc);
                            }

                            temp = reader.GetAttribute(XML_ATTRIBUTE_MAXMANUALRANGE);
                            if (!string.IsNullOrEmpty(temp))
                            {
                                _manualRange.Max = new DateTime(long.Parse(temp), DateTimeKind.Utc);
                            }

                            break;
                        }
                    case XML_ELEMENT_BASE:
                        {
                            // A subtree reader keeps base.ReadXml from reading past the Base
                            // element.
                            using var subtree = reader.ReadSubtree();

                            // Read the IXmlSerializable element.
                            subtree.Read();
                            // Move past timeaxis element.
                            subtree.Read();

                            base.ReadXml(subtree);

                            break;
                        }
                }
            }
            while (reader.Read());

            // Re-applies the scale modes after the loop, because the manual attributes come before
            // the Base part that restores the modes. Their change events may therefore have run
            // while the older modes were still in effect.
            SetMinScaleMode(MinScaleMode);
            SetMaxScaleMode(MaxScaleMode);
        }

        public override void WriteXml(XmlWriter writer)
        {
            // The layout, attributes first and then a nested Base element, is what ReadXml
            // expects.
            writer.WriteStartElement(XML_ELEMENT_TIMEAXIS);

            writer.WriteAttributeString(XML_ATTRIBUTE_MINMANUALRANGE, _manualRange.Min.Ticks);
            writer.WriteAttributeString(XML_ATTRIBUTE_MAXMANUALRANGE, _manualRange.Max.Ticks);

            writer.WriteStartElement(XML_ELEMENT_BASE);
            base.WriteXml(writer);
            writer.WriteEndElement(); // Base

            writer.WriteEndElement(); // TimeAxis
        }

        public override void Dispose()
        {
            UnregisterManualRangeEvents();
            UnregisterRangeEvents();
            UnregisterViewRangeEvents();
            UnregisterZoomRangeEvents();

            // Drops this axis's handler from every dimension still in the list. Dimensions stay in
            // the list afterward.
            foreach (var dimension in _timeDimensions)
            {
                UnregisterTimeDimensionEvents(dimension);
            }
        }

        /// <summary>
        /// Only Auto and Manual are accepted for a time axis, and every other mode throws. Auto
        /// rebuilds the min from the dimensions, while Manual copies the manual min at once.
        /// </summary>
        protected override void SetMinScaleMode(ScaleMode scaleMode)
        {
            switch (scaleMode)
            {
                case ScaleMode.Auto:
                    {
                        base.SetMinScaleMode(scaleMode);
                        SetAutoRange();
                        break;
                    }

                case ScaleMode.FullDisplayRange:
                    {
                        throw new NotSupportedException(StringTable.Get(48826));
                    }

                case ScaleMode.EightRevolutions:
                    {
                        throw new NotSupportedException(StringTable.Get(48901));
                    }

                case ScaleMode.Manual:
                    {
                        base.SetMinScaleMode(scaleMode);
                        _range.Min = _manualRange.Min;
                        break;
                    }

                default:
                    {
                        throw new NotSupportedException($"{StringTable.Get(41185)}{scaleMode}");
                    }
            }
        }

        /// <summary>
        /// Same rules as SetMinScaleMode, applied to the max side.
        /// </summary>
        protected override void SetMaxScaleMode(ScaleMode scaleMode)
        {
            switch (scaleMode)
            {
                case ScaleMode.Auto:
                    {
                        base.SetMaxScaleMode(scaleMode);
                        SetAutoRange();
                        break;
                    }

                case ScaleMode.FullDisplayRange:
                    {
                        throw new NotSupportedException(StringTable.Get(41000));
                    }

                case ScaleMode.EightRevolutions:
                    {
                        throw new NotSupportedException(StringTable.Get(41070));
                    }

                case ScaleMode.Manual:
                    {
                        base.SetMaxScaleMode(scaleMode);
                        _range.Max = _manualRange.Max;
                        break;
                    }

                default:
                    {
                        throw new NotSupportedException($"{StringTable.Get(41353)}{scaleMode}");
                    }
            }
        }

        /// <summary>
        /// Each side in Auto mode takes the matching bound of the dimensions' union. Sides in
        /// Manual mode are left as they are.
        /// </summary>
        protected override void SetAutoRange()
        {
            lock (_autoRangeLock)
            {
                if (MinScaleMode == ScaleMode.Auto || MaxScaleMode == ScaleMode.Auto)
                {
                    GetDimensionsRange(out var min, out var max);

                    if (MinScaleMode == ScaleMode.Auto)
                    {
                        _range.Min = min;
                    }

                    if (MaxScaleMode == ScaleMode.Auto)
                    {
                        _range.Max = max;
                    }
                }
            }
        }

        private void RegisterManualRangeEvents()
        {
            _manualRange.MinChanged += OnManualMinChanged;
            _manualRange.MaxChanged += OnManualMaxChanged;
        }

        private void UnregisterManualRangeEvents()
        {
            _manualRange.MinChanged -= OnManualMinChanged;
            _manualRange.MaxChanged -= OnManualMaxChanged;
        }

        private void RegisterViewRangeEvents()
        {
            _viewRange.RangeChanged += OnViewRangeChanged;
        }

        private void UnregisterViewRangeEvents()
        {
            _viewRange.RangeChanged -= OnViewRangeChanged;
        }

        private void RegisterRangeEvents()
        {
            _range.RangeChanged += OnRangeChanged;
        }

        private void UnregisterRangeEvents()
        {
            _range.RangeChanged -= OnRangeChanged;
        }

        private void RegisterZoomRangeEvents()
        {
            _zoomRange.RangeChanged += OnZoomRangeChanged;
        }

        private void UnregisterZoomRangeEvents()
        {
            _zoomRange.RangeChanged -= OnZoomRangeChanged;
        }

        private void RegisterTimeDimensionEvents(ITimeDimension timeDimension)
        {
            timeDimension.Range.RangeChanged += OnTimeDimensionRangeChanged;
        }

        private void UnregisterTimeDimensionEvents(ITimeDimension timeDimension)
        {
            timeDimension.Range.RangeChanged -= OnTimeDimensionRangeChanged;
        }

        /// <summary>
        /// Computes the min and max values of the range of active dimensions.
        /// </summary>
        /// <param name="minValue">The min value of the range of active dimensions.</param>
        /// <param name="maxValue">The max value of the range of active dimensions.</param>
        private void GetDimensionsRange(out DateTime minValue, out DateTime maxValue)
        {
            DateTime? cMin = null;
            DateTime? cMax = null;
            var found = false;

            try
            {
                _dimensionsLock.EnterReadLock();

                // Only active dimensions with a range that is valid or empty count toward the
                // union.
                var dimensions = _timeDimensions.Where(d => d.AxisSystemData.Active && d.Range != null && d.Range.IsValidOrEmpty);

                foreach (var dimension in dimensions)
                {
                    if (!cMin.HasValue || cMin.Value > dimension.Range.Min)
                    {
                        cMin = dimension.Range.Min;
                    }

                    if (!cMax.HasValue || cMax.Value < dimension.Range.Max)
                    {
                        cMax = dimension.Range.Max;
                    }

                    found = true;
                }
            }
            finally
            {
                _dimensionsLock.ExitReadLock();
            }

            // With no qualifying dimension, the defaults give min DateTime.MaxValue and max
            // DateTime.MinValue, the same inverted form the axis range starts with.
            if (found)
            {
                minValue = cMin.Value;
                maxValue = cMax.Value;
            }
            else
            {
                minValue = GetDefaultMinValue();
                maxValue = GetDefaultMaxValue();
            }
        }

        /// <summary>
        /// Deliberately the largest value for a min, so that no data still yields min above max.
        /// </summary>
        private static DateTime GetDefaultMinValue()
        {
            return DateTime.MaxValue;
        }

        private static DateTime GetDefaultMaxValue()
        {
            return DateTime.MinValue;
        }

        private void UpdateZoomRange()
        {
            // A zoom range is kept only when the view overlaps the axis range and the overlap
            // differs from the whole range by more than the tolerance 5 given to AlmostEquals.
            // Otherwise it is collapsed at the range minimum.
            if (_viewRange != null && _viewRange.IsValid)
            {
                var commonRange = _viewRange.GetCommonRange(_range);

                if (commonRange.IsValid)
                {
                    if (!(commonRange.Min.AlmostEquals(_range.Min, 5) && commonRange.Max.AlmostEquals(_range.Max, 5)))
                    {
                        _zoomRange.SetRange(commonRange.Min, commonRange.Max, true);
                        return;
                    }
                }
            }

            _zoomRange.SetRange(_range.Min, _range.Min, true);
        }

        #region EVENT HANDLERS

        /// <summary>
        /// A dimension's range change matters only to sides in Auto mode. Manual sides ignore it.
        /// </summary>
        private void OnTimeDimensionRangeChanged(object sender, System.EventArgs eventArgs)
        {
            if (MinScaleMode == ScaleMode.Auto || MaxScaleMode == ScaleMode.Auto)
            {
                SetAutoRange();
            }
        }

        /// <summary>
        /// Applies the new manual min and raises a scale change only while the min side is Manual.
        /// </summary>
        private void OnManualMinChanged(object sender, System.EventArgs args)
        {
            if (MinScaleMode != ScaleMode.Manual)
            {
                return;
            }

            _range.Min = _manualRange.Min;
            NotifyScaleChanged();
        }

        private void OnManualMaxChanged(object sender, System.EventArgs args)
        {
            if (MaxScaleMode != ScaleMode.Manual)
            {
                return;
            }

            _range.Max = _manualRange.Max;
            NotifyScaleChanged();
        }

        /// <summary>
        /// The zoom range is recomputed before listeners hear of the range change, so they see a
        /// zoom range clipped to the new bounds.
        /// </summary>
        private void OnRangeChanged(object sender, System.EventArgs args)
        {
            UpdateZoomRange();
            NotifyRangeChanged(sender, args);
        }

        private void OnZoomRangeChanged(object sender, System.EventArgs args)
        {
            NotifyZoomRangeChanged(sender, args);
        }

        /// <summary>
        /// Recomputes the zoom range, then forwards the view change together with the propagate
        /// flag given by the view range's event.
        /// </summary>
        private void OnViewRangeChanged(object sender, EventArgs<bool> propagateSyncArgs)
        {
            UpdateZoomRange();
            NotifyViewRangeChanged(GetZoomSyncInfo(propagateSyncArgs.Data));
        }

        #endregion
    }
}
