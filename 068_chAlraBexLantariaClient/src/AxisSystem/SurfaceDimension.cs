using ch.AlraBex.Lantaria.Client.DataHandling;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    /// <summary>
    /// Base for data dimension that displays values of a <see cref="Surface"/>.
    /// </summary>
    public abstract class SurfaceDimension : AxisSystemDataDimension<Surface>, IDimension
    {
        /// <summary>
        /// Gets the associated <see cref="Surface"/>.
        /// </summary>
        public Surface Surface
        {
            get => base.AxisSystemData;
            set
            {
                // Unregister from the old surface before replacing it so it stops calling into
                // this dimension.
                if (AxisSystemData != null)
                {
                    UnregisterSurfaceEvents();
                }

                base.AxisSystemData = value;

                // Runs for null too, so derived classes must handle a missing surface.
                InitializeValues();

                if (AxisSystemData != null)
                {
                    RegisterSurfaceEvents();
                }
            }
        }

        /// <summary>
        /// Gets the AxisSystemData.
        /// </summary>
        public AxisSystemData AxisSystemData => Surface;

        /// <summary>
        /// Handles resources of this dimension.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            // Runs after base disposal and uses the current Surface; with none set it does
            // nothing.
            UnregisterSurfaceEvents();
        }

        /// <summary>
        /// Registers the <see cref="Surface"/> events needed by this dimension.
        /// </summary>
        private void RegisterSurfaceEvents()
        {
            // Both helpers do nothing without a surface, so calling them at any time is harmless.
            if (Surface == null)
            {
                return;
            }

            Surface.PointsChanged += OnSurfacePointsChanged;
            Surface.AllPointsRemoved += OnSurfaceAllPointsRemoved;
        }

        /// <summary>
        /// Unregisters the <see cref="Surface"/> events used by this dimension.
        /// </summary>
        private void UnregisterSurfaceEvents()
        {
            if (Surface == null)
            {
                return;
            }

            Surface.PointsChanged -= OnSurfacePointsChanged;
            Surface.AllPointsRemoved -= OnSurfaceAllPointsRemoved;
        }

        /// <summary>
        /// Handles the surface <see cref="Surface.PointsChanged"/> event.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="e">Event data.</param>
        private void OnSurfacePointsChanged(object sender, System.EventArgs e)
        {
            // Derived classes decide how point changes affect their values.
            HandlePointsChanged();
        }

        /// <summary>
        /// Handles the surface <see cref="Surface.AllPointsRemoved"/> event.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="eventArgs">Event data.</param>
        private void OnSurfaceAllPointsRemoved(object sender, System.EventArgs eventArgs)
        {
            HandleAllPointsRemoved();
        }

        /// <summary>
        /// Called by the <see cref="Surface.PointsChanged" /> event handler
        /// to handle the <see cref="Surface.PointsChanged" /> event in the derived classes.
        /// </summary>
        protected abstract void HandlePointsChanged();

        /// <summary>
        /// Called by the <see cref="Surface.AllPointsRemoved" /> event handler
        /// to handle the <see cref="Surface.AllPointsRemoved" /> event in the derived classes.
        /// </summary>
        protected abstract void HandleAllPointsRemoved();
    }
}
