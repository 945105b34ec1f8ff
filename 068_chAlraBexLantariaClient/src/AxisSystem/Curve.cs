/*
 * Axis system data backed by a series adapter. Visibility, selection, point count and the point
 * and line display flags read through to the adapter, and the adapter's events are re-raised as
 * this curve's events. The curve subscribes to the adapter while active and unsubscribes when it
 * becomes inactive, driven by HandleActiveStateChanged. Each forwarding handler checks under the
 * read lock that the curve is active and not in error, then raises its event after releasing the
 * lock. For the one-index adapter kind, index conversions and the data limitation offset go
 * through that adapter; for any other adapter, indexes pass through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    /// <summary>
    /// Curve class
    /// </summary>
    public class Curve : AxisSystemData
    {
        #region events

        public event EventHandler<MultipleOrderedItemsEventsArgs<int>> CurvePointsChanged;
        public event EventHandler CurveAllPointsUpdated;
        public event EventHandler CurveAllPointsRemoved;
        public event EventHandler CanShowPointsChanged;
        public event EventHandler ShouldShowPointsChanged;

        #endregion

        #region fields

        private readonly CurveSeriesAdapter m_seriesAdapter;

        /// <summary>
        /// Stored on the curve itself, unlike ShouldShowPoints and CanShowLine, which read the
        /// adapter; the constructor starts it at true.
        /// </summary>
        private bool m_canShowPoint;

        #endregion

        #region properties

        public override ISeries Series
        {
            get { return DataSeries; }
        }

        public IDataSeries DataSeries
        {
            get { return m_seriesAdapter.Series; }
        }

        public CurveSeriesAdapter SeriesAdapter
        {
            get { return m_seriesAdapter; }
        }

        public IEnumerable<CurveDimension> CurveDimensions
        {
            get { return Dimensions.OfType<CurveDimension>(); }
        }

        public virtual int PointCount
        {
            get { return m_seriesAdapter.PointCount; }
        }

        public override bool Visible
        {
            get { return m_seriesAdapter.Visible; }
            // This setter raises no event itself; VisibleStateChanged reaches listeners only when
            // OnSeriesVisibleStateChanged forwards the adapter's own event.
            set
            {
                if (value.Equals(m_seriesAdapter.Visible))
                {
                    return;
                }
                m_seriesAdapter.Visible = value;
            }
        }

        public override bool Selected
        {
            get { return m_seriesAdapter.Selected; }
            set
            {
                if (value.Equals(m_seriesAdapter.Selected))
                {
                    return;
                }
                m_seriesAdapter.Selected = value;
            }
        }

        /// <summary>
        /// Raises CanShowPointsChanged directly on a real change, without the active and error
        /// check that the forwarded events apply.
        /// </summary>
        public bool CanShowPoint
        {
            get { return m_canShowPoint; }
            set
            {
                if (m_canShowPoint != value)
                {
                    m_canShowPoint = value;
                    NotifyCanShowPointsChanged();
                }
            }
        }

        public bool ShouldShowPoints
        {
            get { return m_seriesAdapter.PointsVisible; }
        }

        public bool CanShowLine
        {
            get { return m_seriesAdapter.LineVisible; }
        }

        public bool ForceShowMarkers
        {
            get { return m_seriesAdapter.ForceShowMarkers; }
        }

        public override AxisSystemDataDescriptor Descriptor
        {
            // Builds a new descriptor on every read from the series id and each dimension's
            // descriptor.
            get { return new AxisSystemDataDescriptor(AxisSystemDataDescriptorType.CurveDescriptor, m_seriesAdapter.Series.Id, Dimensions.Select(d => d.Descriptor)); }
        }

        public override bool HasData
        {
            get { return PointCount > 0; }
        }

        #endregion

        #region constructors

        /// <summary>
        /// Links each dimension back to this curve, and throws InvalidOperationException for one
        /// already linked to a curve. The base constructor has already run its null checks and
        /// built the dimension dictionary, so a null adapter is reported after those. Adapter
        /// events are attached here only when the curve starts active; later switches go through
        /// HandleActiveStateChanged.
        /// </summary>
        public Curve(
            CurveSeriesAdapter seriesAdapter, 
            AxisSystem axisSystem, 
            IEnumerable<CurveDimension> curveDimensions,
            BaselineMode baselineMode,
            bool applySlowRollCompensation,
            bool isActive) : base(axisSystem, curveDimensions, baselineMode, applySlowRollCompensation, isActive)
        {
            if (seriesAdapter == null)
            {
                throw new System.ArgumentNullException("seriesAdapter");
            }

            // No handler can be attached yet during construction, so the CanShowPointsChanged
            // raised by this assignment reaches nobody.
            CanShowPoint = true;

            m_seriesAdapter = seriesAdapter;
            foreach (var curveDimension in curveDimensions)
            {
                if (curveDimension.Curve != null)
                {
                    throw new System.InvalidOperationException("Curve is already assigned, one curve dimension cannot be asssigned to more than one curve instance.");
                }

                curveDimension.Curve = this;
            }

            if (Active)
            {
                RegisterSeriesAdapterEvents();
            }
        }
        #endregion

        #region methods

        /// <summary>
        /// Returns NaN unless the adapter is the one-index kind and its data limitation holds at
        /// least one point; in that case the limitation's MinIndex is the offset. A null
        /// DataLimitation makes the lifted comparison false, so that case also yields NaN.
        /// </summary>
        public override double GetDataLimitationIndexOffset()
        {
            double dataLimitationIndexOffset = double.NaN;
            if (SeriesAdapter is CurveSeries1IndexAdapter curveSeries1IndexAdapter && curveSeries1IndexAdapter.DataLimitation?.PointCount > 0)
            {
                dataLimitationIndexOffset = curveSeries1IndexAdapter.DataLimitation.MinIndex;
            }

            return dataLimitationIndexOffset;
        }

        public override double GetAxisSystemDataIndex(double seriesIndex)
        {
            // For the one-index adapter the adapter maps the index; for any other adapter the
            // series index is returned unchanged.
            return (SeriesAdapter as CurveSeries1IndexAdapter)?.GetCurveIndex(seriesIndex) ?? seriesIndex;
        }

        public override bool TryGetSeriesIndex(double axisSystemDataIndex, out double seriesIndex)
        {
            if (SeriesAdapter is CurveSeries1IndexAdapter series1IndexAdapter)
            {
                return series1IndexAdapter.TryGetSeriesIndex(axisSystemDataIndex, out seriesIndex);
            }

            // Other adapters map one to one and always succeed; for example, 12.5 gives 12.5 and
            // true.
            seriesIndex = axisSystemDataIndex;
            return true;
        }

        /// <summary>
        /// Lets SeriesHelper derive a data index from the phase and amplitude against the given
        /// value arrays, then maps it to a series index. The index stays NaN and the mode becomes
        /// OutOfRange if the helper reports OutOfRange or the mapping fails. Otherwise the helper's
        /// mode is returned together with the mapped index.
        /// </summary>
        public IndexMode GetSeriesIndexFromPhaseAndAmplitude(float phase, float amplitude, float[] phaseValues, float[] amplitudeValues, Unit phaseDimensionUnit, out double index)
        {
            index = double.NaN;
            var indexMode = SeriesHelper.GetIndexFromPhaseAndAmplitude(phase, amplitude, phaseValues, amplitudeValues, phaseDimensionUnit, out var axisSystemDataIndex);

            if (indexMode != IndexMode.OutOfRange)
            {
                if (!TryGetSeriesIndex(axisSystemDataIndex, out index))
                {
                    indexMode = IndexMode.OutOfRange;
                }
            }

            return indexMode;
        }

        /// <summary>
        /// It is mandatory to detach from any event handlers before releasing the reference to prevent memory leaks.
        /// </summary>
        public override void Dispose()
        {
            // The dimensions are disposed through the base first, then the adapter handlers are
            // detached and the adapter is disposed. Detaching also runs for an inactive curve,
            // where removing handlers that were never added does nothing.
            base.Dispose();

            if (m_seriesAdapter != null)
            {
                UnregisterSeriesAdapterEvents();
                m_seriesAdapter.Dispose();
            }
        }


        /// <summary>
        /// Called by the base Active setter under the write lock after the new value is stored, so
        /// Active already reports the new state here.
        /// </summary>
        protected override void HandleActiveStateChanged()
        {
            if (Active)
            {
                RegisterSeriesAdapterEvents();
            }
            else
            {
                UnregisterSeriesAdapterEvents();
            }
        }

        protected override void HandleRebuilt()
        {
            Lock.EnterReadLock();
            try
            {
                // The dimensions are copied to an array before the loop, so each dimension's
                // handler runs without the loop enumerating the dictionary's live values.
                foreach (var curveDimension in CurveDimensions.ToArray())
                {
                    curveDimension.HandleCurveRebuilt();
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Passes the adapter's point changes through unchanged. Deciding under the lock and
        /// raising after it keeps the event outside the read lock; each handler below follows the
        /// same pattern.
        /// </summary>
        private void OnSeriesPointsChanged(object sender, MultipleOrderedItemsEventsArgs<int> e)
        {
            var notifyEvent = false;

            Lock.EnterReadLock();
            try
            {
                if (Active && !HasError)
                {
                    notifyEvent = true;
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }

            if (notifyEvent)
            {
                //It is not mandatory to move the event notification into another method. However, the method allows to set a breakpoint to debug why the event is raised.
                NotifyCurvePointsChanged(e.ItemsChanges);
            }
        }

        private void OnSeriesAllPointsUpdated(object sender, EventArgs eventArgs)
        {
            var notifyEvent = false;

            Lock.EnterReadLock();
            try
            {
                if (Active && !HasError)
                {
                    notifyEvent = true;
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }

            if (notifyEvent)
            {
                //It is not mandatory to move the event notification into another method. However, the method allows to set a breakpoint to debug why the event is raised.
                NotifyCurveAllPointsUpdated();
            }
        }

        private void OnSeriesAllPointsRemoved(object sender, EventArgs e)
        {
            var notifyEvent = false;

            Lock.EnterReadLock();
            try
            {
                if (Active && !HasError)
                {
                    notifyEvent = true;
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }

            if (notifyEvent)
            {
                //It is not mandatory to move the event notification into another method. However, the method allows to set a breakpoint to debug why the event is raised.
                NotifyAllCurvePointsRemoved();
            }
        }

        private void OnSeriesVisibleStateChanged(object sender, EventArgs e)
        {
            var notifyEvent = false;

            Lock.EnterReadLock();
            try
            {
                if (Active && !HasError)
                {
                    notifyEvent = true;
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }

            if (notifyEvent)
            {
                //It is not mandatory to move the event notification into another method. However, the method allows to set a breakpoint to debug why the event is raised.
                NotifyVisibleStateChanged();
            }
        }

        private void OnSeriesSelectedStateChanged(object sender, EventArgs e)
        {
            var notifyEvent = false;

            Lock.EnterReadLock();
            try
            {
                if (Active && !HasError)
                {
                    notifyEvent = true;
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }

            if (notifyEvent)
            {
                //It is not mandatory to move the event notification into another method. However, the method allows to set a breakpoint to debug why the event is raised.
                NotifySelectedStateChanged();
            }
        }

        /// <summary>
        /// The forwarded event tells listeners to re-read ShouldShowPoints, which comes from the
        /// adapter's PointsVisible.
        /// </summary>
        private void OnSeriesShowPointsChanged(object sender, EventArgs e)
        {
            var notifyEvent = false;

            Lock.EnterReadLock();
            try
            {
                if (Active && !HasError)
                {
                    notifyEvent = true;
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }

            if (notifyEvent)
            {
                NotifyShouldShowPointsChanged();
            }
        }

        private void OnBaselineDataChanged(object sender, EventArgs eventArgs)
        {
            var notifyEvent = false;

            Lock.EnterReadLock();
            try
            {
                if (Active && !HasError)
                {
                    notifyEvent = true;
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }

            if (notifyEvent)
            {
                NotifyBaselineDataChanged();
            }
        }

        private void OnSlowRollDataChanged(object sender, EventArgs args)
        {
            var notifyEvent = false;

            Lock.EnterReadLock();
            try
            {
                if (Active && !HasError)
                {
                    notifyEvent = true;
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }

            if (notifyEvent)
            {
                NotifySlowRollDataChanged();
            }
        }

        /// <summary>
        /// Unlike the other handlers, this one does its work while holding the read lock. Each
        /// curve dimension is updated for the new limitation first. Then Rebuild runs HandleRebuilt
        /// and raises Rebuilt, all inside this lock. Rebuild re-checks the active and error state
        /// itself.
        /// </summary>
        private void OnSeriesAdapterDataLimitationChanged(object sender, EventArgs eventArgs)
        {
            Lock.EnterReadLock();
            try
            {
                if (Active && !HasError)
                {
                    foreach (var curveDimension in Dimensions.OfType<CurveDimension>())
                    {
                        curveDimension.HandleDataLimitationChanged();
                    }

                    Rebuild();
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private void NotifyCurvePointsChanged(IEnumerable<KeyValuePair<OperationType, int>> indexes)
        {
            CurvePointsChanged?.Invoke(this, new MultipleOrderedItemsEventsArgs<int>(indexes));
        }

        private void NotifyCurveAllPointsUpdated()
        {
            CurveAllPointsUpdated?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyAllCurvePointsRemoved()
        {
            CurveAllPointsRemoved?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyCanShowPointsChanged()
        {
            CanShowPointsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyShouldShowPointsChanged()
        {
            ShouldShowPointsChanged?.Invoke(this, EventArgs.Empty);
        }

        #region Handle SeriesAdapter's events
        /// <summary>
        /// Attaches nine adapter handlers, and UnregisterSeriesAdapterEvents must remove the same
        /// nine so that deactivating or disposing detaches every one. Registering twice would add
        /// each handler twice; the Active setter avoids this by acting only on a real change.
        /// </summary>
        private void RegisterSeriesAdapterEvents()
        {
            m_seriesAdapter.PointsChanged += OnSeriesPointsChanged;
            m_seriesAdapter.AllPointsUpdated += OnSeriesAllPointsUpdated;
            m_seriesAdapter.AllPointsRemoved += OnSeriesAllPointsRemoved;
            m_seriesAdapter.VisibleStateChanged += OnSeriesVisibleStateChanged;
            m_seriesAdapter.SelectedStateChanged += OnSeriesSelectedStateChanged;
            m_seriesAdapter.ShowPointsChanged += OnSeriesShowPointsChanged;
            m_seriesAdapter.BaselineDataChanged += OnBaselineDataChanged;
            m_seriesAdapter.SlowRollDataChanged += OnSlowRollDataChanged;
            m_seriesAdapter.DataLimitationChanged += OnSeriesAdapterDataLimitationChanged;
        }
        private void UnregisterSeriesAdapterEvents()
        {
            m_seriesAdapter.PointsChanged -= OnSeriesPointsChanged;
            m_seriesAdapter.AllPointsUpdated -= OnSeriesAllPointsUpdated;
            m_seriesAdapter.AllPointsRemoved -= OnSeriesAllPointsRemoved;
            m_seriesAdapter.VisibleStateChanged -= OnSeriesVisibleStateChanged;
            m_seriesAdapter.SelectedStateChanged -= OnSeriesSelectedStateChanged;
            m_seriesAdapter.ShowPointsChanged -= OnSeriesShowPointsChanged;
            m_seriesAdapter.BaselineDataChanged -= OnBaselineDataChanged;
            m_seriesAdapter.SlowRollDataChanged -= OnSlowRollDataChanged;
            m_seriesAdapter.DataLimitationChanged -= OnSeriesAdapterDataLimitationChanged;
        }
        #endregion

        #endregion
    }
}
