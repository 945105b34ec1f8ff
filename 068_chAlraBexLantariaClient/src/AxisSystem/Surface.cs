/*
 * Exposes a surface series as axis-system data spanning several dimensions, passing value-range
 * queries straight to the series and mapping indices one-to-one. The series events (points
 * changed, all points removed, visibility, selection) are subscribed only while Active is true.
 * The SurfaceSeries setter moves the subscriptions when the series is replaced, and
 * HandleActiveStateChanged adds or removes them on each switch. Each handler takes the base read
 * lock and re-checks Active before raising this object's own event or the base notification. The
 * constructor links every given dimension back to this surface and throws for a dimension that is
 * already linked.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
	public class Surface : AxisSystemData
	{
        /// <summary>
        /// Raised with this surface as sender and empty args, only from the series handlers below,
        /// and only while Active is true.
        /// </summary>
        public event EventHandler PointsChanged;
        public event EventHandler AllPointsRemoved;

		private ISurfaceSeries m_surfaceSeries;

        public override bool HasData => m_surfaceSeries.HasData;

        public override ISeries Series => DataSeries;

        public IDataSeries DataSeries => m_surfaceSeries;

        /// <summary>
        /// Both properties read and write straight through to the series. A change made there comes
        /// back through VisibleStateChanged or SelectedStateChanged and is re-raised only while
        /// Active is true.
        /// </summary>
        public override bool Visible { get => DataSeries.Visible; set => DataSeries.Visible = value; }

        public override bool Selected { get => DataSeries.Selected; set => DataSeries.Selected = value; }

        public ISurfaceSeries SurfaceSeries
		{
			get => m_surfaceSeries;
			private set
			{
				// Detaches the handlers from the previous series first, so a replaced series no
				// longer drives this surface.
				if (m_surfaceSeries is not null)
				{
					UnregisterSurfaceSeriesEvents();
				}

				m_surfaceSeries = value;

				// During construction, Active is read here as the base constructor set it, so an
				// active surface subscribes through this setter and not in the constructor body.
				if (Active)
				{
					RegisterSurfaceSeriesEvents();
				}
			}
		}

        /// <summary>
        /// A new descriptor is built on every read. Series resolves to the same surface series
        /// through DataSeries, so the id is that series' id.
        /// </summary>
        public override AxisSystemDataDescriptor Descriptor => new(AxisSystemDataDescriptorType.SurfaceDescriptor, Series.Id, Dimensions.Select(d => d.Descriptor));

        /// <summary>
        /// Slow-roll compensation is always passed to the base as false for surfaces.
        /// </summary>
        public Surface(ISurfaceSeries series, AxisSystem axisSystem, IEnumerable<SurfaceDimension> surfaceDimensions, BaselineMode baselineMode, bool isActive)
            : base(axisSystem, surfaceDimensions, baselineMode, false, isActive)
        {
            SurfaceSeries = series;

            foreach (var dimension in surfaceDimensions)
            {
                // The throw happens partway through the loop, so dimensions handled before it are
                // already linked. With A and B where B is already linked, A points to this surface
                // when the exception leaves the constructor.
                if(dimension.Surface is not null)
                {
                    throw new InvalidOperationException($"{nameof(dimension.Surface)} must be null when linking the surface data.");
                }

                dimension.Surface = this;
            }
        }

		/// <summary>
		/// This method and the three below return whatever the series reports for that dimension,
		/// in the plain, Decibel, FsdDecibel or Fsd variant; the bool result comes from the series
		/// unchanged.
		/// </summary>
		public bool GetValueRange<T>(ISeriesDimension seriesDimension, out T minValue, out T maxValue)
		{
			return m_surfaceSeries.GetValueRange(seriesDimension, out minValue, out maxValue);
		}

		public bool GetValueRangeDecibel(ISeriesDimension seriesDimension, out float minValue, out float maxValue)        
		{
            return m_surfaceSeries.GetValueRangeDecibel(seriesDimension, out minValue, out maxValue);
        }

        public bool GetValueRangeFsdDecibel(ISeriesDimension seriesDimension, out float minValue, out float maxValue)
        {
            return m_surfaceSeries.GetValueRangeFsdDecibel(seriesDimension, out minValue, out maxValue);
        }

        public bool GetValueRangeFsd(ISeriesDimension seriesDimension, out float minValue, out float maxValue) 
        {
            return m_surfaceSeries.GetValueRangeFsd(seriesDimension, out minValue, out maxValue);
        }

        /// <summary>
        /// A zero offset and the identity mappings below make an axis-system data index equal to
        /// the series index, and TryGetSeriesIndex always returns true.
        /// </summary>
        public override double GetDataLimitationIndexOffset()
        {
            return 0;
        }

        public override double GetAxisSystemDataIndex(double seriesIndex)
        {
            return seriesIndex;
        }

        public override bool TryGetSeriesIndex(double axisSystemDataIndex, out double seriesIndex)
        {
            seriesIndex = axisSystemDataIndex;
            return true;
        }

        public override void Dispose()
        {
            // Base disposal runs first and the series handlers are removed afterwards. Removal is
            // unconditional, which has no effect for handlers never added when default event
            // accessors are used.
            base.Dispose();
            UnregisterSurfaceSeriesEvents();
        }

		protected override void HandleActiveStateChanged()
		{
			// Each switch adds or removes the full set of four handlers; when the series is null,
			// both branches do nothing.
			if (Active)
			{
				RegisterSurfaceSeriesEvents();
			}
			else
			{
				UnregisterSurfaceSeriesEvents();
			}
		}

        protected override void HandleRebuilt()
        {
            // Nothing to do
        }

        private void RegisterSurfaceSeriesEvents()
        {
            // The null check lets the setter and the active-state switch run before a series
            // exists without failing.
            if (m_surfaceSeries is not null)
            {
                m_surfaceSeries.PointsChanged += OnSurfaceSeriesPointsChanged;
                m_surfaceSeries.AllPointsRemoved += OnSurfaceSeriesAllPointsRemoved;
                m_surfaceSeries.VisibleStateChanged += OnSurfaceSeriesVisibleStateChanged;
                m_surfaceSeries.SelectedStateChanged += OnSurfaceSeriesSelectedStateChanged;
            }
        }

        private void UnregisterSurfaceSeriesEvents()
        {
            if (m_surfaceSeries is not null)
            {
                m_surfaceSeries.PointsChanged -= OnSurfaceSeriesPointsChanged;
                m_surfaceSeries.AllPointsRemoved -= OnSurfaceSeriesAllPointsRemoved;
                m_surfaceSeries.VisibleStateChanged -= OnSurfaceSeriesVisibleStateChanged;
                m_surfaceSeries.SelectedStateChanged -= OnSurfaceSeriesSelectedStateChanged;
            }
        }

        private void OnSurfaceSeriesPointsChanged(ISurfaceSeries sender, EventArgs args)
        {
            // Because Active is checked under the read lock, a surface that is deactivated after
            // the series raised the event but before this check stays silent.
            Lock.EnterReadLock();
            try
            {
                if (Active)
                {
                    NotifyPointsChanged();
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private void OnSurfaceSeriesAllPointsRemoved(ISurfaceSeries sender, EventArgs args)
        {
            Lock.EnterReadLock();
            try
            {
                if (Active)
                {
                    NotifyAllPointsRemoved();
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private void OnSurfaceSeriesSelectedStateChanged(IDataSeries sender, EventArgs args)
        {
            // Selection and visibility changes go through the base notifications rather than
            // through events declared in this class.
            Lock.EnterReadLock();
            try
            {
                if (Active)
                {
                    NotifySelectedStateChanged();
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private void OnSurfaceSeriesVisibleStateChanged(IDataSeries sender, EventArgs args)
        {
            Lock.EnterReadLock();
            try
            {
                if (Active)
                {
                    NotifyVisibleStateChanged();
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Called only from the points handler, after its Active check under the read lock.
        /// </summary>
        private void NotifyPointsChanged()
        {
            // The null-conditional operator is used here to read PointsChanged once and have a stable reference
            PointsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyAllPointsRemoved()
        {
            // The null-conditional operator is used here to read AllPointsRemoved once and have a stable reference
            AllPointsRemoved?.Invoke(this, EventArgs.Empty);
        }
    }
}
