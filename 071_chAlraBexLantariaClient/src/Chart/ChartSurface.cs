/*
 * Wraps a Surface so a chart can treat it as a selectable, hideable element. Selected and Visible
 * read and write the surface directly. The surface's state-change events are re-raised from this
 * wrapper with the wrapper as sender. The constructor subscribes to five surface events and
 * Dispose removes them. Point changes, removal of all points and rebuilds go to abstract handlers
 * that subclasses implement, while the baseline mode lives only in this object.
 */
using System;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart
{
	public abstract class ChartSurface : IDisposable
	{
		private readonly Surface m_surface;
        private ChartSeriesBaselineMode m_baselineMode;

		public event EventHandler VisibleStateChanged;
		public event EventHandler SelectedStateChanged;

		public abstract Chart Chart { get; }

		public Surface Surface
		{
			get { return m_surface; }
		}

		public bool Selected
		{
			get { return m_surface.Selected; }
			set
			{
				// An unchanged value is not written. The setter raises nothing itself, so
				// SelectedStateChanged on this object fires only when the surface raises its own
				// event.
				if (value.Equals(m_surface.Selected))
				{
					return;
				}

				m_surface.Selected = value;
			}
		}

		public bool Visible
		{
			get { return m_surface.Visible; }
			set
			{
				// Visible follows the same rule as Selected: there is no write for an unchanged
				// value, and notification comes only through the surface's VisibleStateChanged.
				if (value.Equals(m_surface.Visible))
				{
					return;
				}

				m_surface.Visible = value;
			}
		}


        public ChartSeriesBaselineMode BaselineMode
        {
            get { return m_baselineMode; }
            set
            {
                // The subclass handler runs only on a real change, so assigning the current mode
                // does nothing.
                if (value.Equals(m_baselineMode))
                {
                    return;
                }

                m_baselineMode = value;
                HandleBaselineModeChanged();
            }
        }

        protected ChartSurface(Surface surface, ChartSeriesBaselineMode baselineMode)
		{
			if (surface == null)
			{
				throw new ArgumentNullException("surface");
			}

			m_surface = surface;
            // The field is assigned directly rather than through the property, so
            // HandleBaselineModeChanged is not called while the subclass is still being
            // constructed.
            m_baselineMode = baselineMode;
		    // This ties the surface subscriptions to this object's lifetime, and Dispose is the
		    // matching unsubscribe.
		    RegisterSurfaceEvents();
		}

	    public virtual void Dispose()
	    {
	        UnregisterSurfaceEvents();
	    }

        protected abstract void HandlePointsChanged();
        protected abstract void HandleAllPointRemoved();
        protected abstract void HandleSurfaceRebuilt();
        protected abstract void HandleBaselineModeChanged();

        #region Surface events

        /// <summary>
        /// Each call adds one subscription per event. The constructor already calls it, so another
        /// call without UnregisterSurfaceEvents would deliver every surface event twice.
        /// </summary>
        protected void RegisterSurfaceEvents()
	    {
            if (m_surface != null)
            {
                m_surface.PointsChanged += OnSurfacePointsChanged;
                m_surface.AllPointsRemoved += OnSurfaceAllPointsRemoved;
                m_surface.Rebuilt += OnSurfaceRebuilt;
                m_surface.SelectedStateChanged += OnSurfaceSelectedStateChanged;
                m_surface.VisibleStateChanged += OnSurfaceVisibleStateChanged;
            }

        }

        protected void UnregisterSurfaceEvents()
        {
            if (m_surface != null)
            {
                m_surface.PointsChanged -= OnSurfacePointsChanged;
                m_surface.AllPointsRemoved -= OnSurfaceAllPointsRemoved;
                m_surface.Rebuilt -= OnSurfaceRebuilt;
                m_surface.SelectedStateChanged -= OnSurfaceSelectedStateChanged;
                m_surface.VisibleStateChanged -= OnSurfaceVisibleStateChanged;
            }

        }

        private void OnSurfaceVisibleStateChanged(object sender, EventArgs e)
	    {
            NotifyVisibleStateChanged();
        }

        private void OnSurfaceSelectedStateChanged(object sender, EventArgs e)
        {
            NotifySelectedStateChanged();
        }

        private void OnSurfaceRebuilt(object sender, EventArgs args)
        {
            HandleSurfaceRebuilt();
        }

        private void OnSurfacePointsChanged(object sender, EventArgs e)
        {
            HandlePointsChanged();
        }

        private void OnSurfaceAllPointsRemoved(object sender, EventArgs eventArgs)
        {
            HandleAllPointRemoved();
        }

        private void NotifySelectedStateChanged()
        {
            // Subscribers receive this wrapper, not the surface, as sender.
            if (SelectedStateChanged != null)
            {
                SelectedStateChanged(this, EventArgs.Empty);
            }
        }

        private void NotifyVisibleStateChanged()
        {
            if (VisibleStateChanged != null)
            {
                VisibleStateChanged(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
