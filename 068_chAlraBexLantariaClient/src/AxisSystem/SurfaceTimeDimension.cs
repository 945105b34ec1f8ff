using System;
using System.Threading;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    /// <summary>
    /// Defines a data dimension that is connected to a surface of time related data.
    /// </summary>
    public sealed class SurfaceTimeDimension : SurfaceDimension, ITimeDimension
    {
        /// <summary>
        /// Infinite timeout: UpdateRange waits for the writer lock without limit and never times
        /// out.
        /// </summary>
        private const int LOCK_TIMEOUT = Timeout.Infinite; // [ms]

        /// <summary>
        /// Series dimension.
        /// </summary>
        private readonly ISeriesDimensionDateTime m_seriesDimension;

        /// <summary>
        /// Axis on which the dimension is applied on
        /// </summary>
        private TimeAxis m_axis;

        /// <summary>
        /// The range of the the surface data dimension. Note that this is not the corresponding axis range.
        /// </summary>
        private readonly TimeRange m_range;
        
        /// <summary>
        /// Gets the <see cref="ISeriesDimension"/> used for this data dimension.
        /// </summary>
        public override ISeriesDimension SeriesDimension => m_seriesDimension;

        /// <summary>
        /// The range of the data that this dimension holds.
        /// </summary>
        public TimeRange Range => m_range;

        /// <summary>
        /// Gets the <see cref="ISeriesDimensionDateTime"/> used for this surface data dimension.
        /// </summary>
        public ISeriesDimensionDateTime SeriesDimensionTime => m_seriesDimension;

        /// <summary>
        /// Gets the corresponding timeAxis
        /// </summary>
        public override Axis Axis => m_axis;

        /// <summary>
        /// Gets/sets the time axis on which the data dimension is shown.
        /// </summary>
        public TimeAxis TimeAxis
        {
            get => m_axis;
            set
            {
                // Detach from the old axis before switching so it is never registered on two axes.
                m_axis?.RemoveTimeDimension(this);
                m_axis = value;
                m_axis?.AddTimeDimension(this);
            }
        }

        private readonly ReaderWriterLock m_lock = new ReaderWriterLock();
        /// <summary>
        /// Initializes a new instance of the <see cref="SurfaceTimeDimension"/> class.
        /// </summary>
        /// <param name="seriesDimension">The series dimension that's used for this surface based time data dimension.</param>
        public SurfaceTimeDimension(ISeriesDimensionDateTime seriesDimension)
        {
            if (seriesDimension == null)
            {
                throw new ArgumentNullException(nameof(seriesDimension));
            }

            m_seriesDimension = seriesDimension;
            // MinValue..MinValue stands for "not yet computed" until UpdateRange runs.
            m_range = new TimeRange(DateTime.MinValue, DateTime.MinValue);
        }

        /// <inheritdoc />
        public bool GetValue(double index, out DateTime value)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public IndexMode GetIndex(DateTime value, out double index)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            base.Dispose();
            // Setting null removes the dimension from its time axis.
            TimeAxis = null;
        }

        /// <inheritdoc />
        protected override void HandlePointsChanged()
        {
            UpdateRange();
        }

        /// <inheritdoc />
        protected override void HandleAllPointsRemoved()
        {
            UpdateRange();
        }

        /// <inheritdoc />
        public override void HandleAxisSystemDataActiveStateChanged()
        {
            // Surface must be set here; an inactive surface keeps its last range.
            if (Surface.Active)
            {
                UpdateRange();
            }
        }

        /// <summary>
        /// Called by the base class to handle the <see cref="Surface.SeriesModified"/> event.
        /// </summary>
        protected override void HandleAxisSystemDataSeriesModified()
        {
        }

        /// <summary>
        /// Initializes values.
        /// </summary>
        protected override void InitializeValues()
        {
            UpdateRange();
        }

        /// <summary>
        /// Clears values.
        /// </summary>
        protected override void ClearValues()
        {
        }

        /// <summary>
        /// Retrieves new values from the surface
        /// </summary>
        private void UpdateRange()
        {
            // The lock is acquired inside try, so if acquiring fails, the finally releases a lock
            // that was never taken.
            try
            {
                m_lock.AcquireWriterLock(LOCK_TIMEOUT);

                DateTime min, max;
                // Surface is null when InitializeValues calls this after the surface is set to
                // null; that is handled as no data.
                if (Surface != null && Surface.GetValueRange(m_seriesDimension, out min, out max))
                {
                    lock (m_range)
                    {
                        //set the range from the surface range since these are features of the surface. 
                        m_range.SetRange(min, max, true);
                    }
                }
                else
                {
                    // no data is available yet, so use MaxValue and MinValue for min and max.
                    min = DateTime.MaxValue;
                    // An inverted range (min = MaxValue, max = MinValue) marks no data so any real
                    // point widens it in both directions.
                    max = DateTime.MinValue;

                    lock (m_range)
                    {
                        m_range.SetRange(min, max, true);
                    }
                }
            }
            finally
            {
                m_lock.ReleaseWriterLock();
            }
        }
    }
}
