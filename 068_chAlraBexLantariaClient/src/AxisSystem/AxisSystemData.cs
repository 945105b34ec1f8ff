/*
 * Base class for data shown in an axis system. It keeps the dimensions keyed by type, plus active,
 * baseline-mode, slow-roll and error state, and raises change events for them. A recursive
 * reader-writer lock guards the dimensions and the error state. Active, SetErrors and Rebuild
 * change state under that lock and raise their events only after releasing it. Derived classes
 * supply the series, visibility, selection and index mapping. They also supply
 * HandleActiveStateChanged and HandleRebuilt, which the base calls from the Active setter,
 * SetErrors and Rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    /// <summary>
    /// AxisSystemData class
    /// </summary>
    public abstract class AxisSystemData : IDisposable
    {
        #region events

        public event EventHandler<AxisSystemData, EventArgs> Rebuilt;
        public event EventHandler VisibleStateChanged;
        public event EventHandler SelectedStateChanged;
        public event EventHandler ActiveStateChanged;
        public event EventHandler<AxisSystemData, EventArgs> BaselineModeChanged;
        public event EventHandler<AxisSystemData, EventArgs> BaselineDataChanged;
        public event EventHandler<AxisSystemData, EventArgs> ApplySlowRollCompensationChanged;
        public event EventHandler<AxisSystemData, EventArgs> SlowRollDataChanged;
        public event EventHandler<AxisSystemData, EventArgs<bool>> ErrorChanged;

        #endregion
        #region fields

        /// <summary>
        /// This lock should only be held for a short time to allow for smooth UI interaction.
        /// This lock should only be used in short synchronous methods and the lock should not be kept while events are raised.
        /// </summary>
        protected readonly ReaderWriterLockSlim Lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        /// <summary>
        /// Keyed by SeriesDimensionType; ToDictionary in the constructor throws if two dimensions
        /// share a type.
        /// </summary>
        private readonly Dictionary<SeriesDimensionType, IDimension> m_dimensions;
        private bool m_active;
        private BaselineMode m_baselineMode;
        private bool m_applySlowRollCompensation;
        /// <summary>
        /// m_errors is non-empty only while m_hasError is true, because SetErrors always changes
        /// both together under the write lock.
        /// </summary>
        private bool                  m_hasError;
        private List<string>          m_errors;
        #endregion

        #region constructors

        /// <summary>
        /// Both arguments are checked for null before any field is set. The dimensions are copied
        /// into a new dictionary, so later changes to the passed sequence are not seen.
        /// </summary>
        protected AxisSystemData(AxisSystem axisSystem,  IEnumerable<IDimension> dimensions, BaselineMode baselineMode, bool applySlowRollCompensation, bool isActive)
        {
            if (dimensions == null)
            {
                throw new System.ArgumentNullException("dimensions");
            }
            if (axisSystem == null)
            {
                throw new System.ArgumentNullException("axisSystem");
            }

            AxisSystem = axisSystem;
            m_active = isActive;
            m_baselineMode = baselineMode;
            m_applySlowRollCompensation = applySlowRollCompensation;

            m_dimensions = dimensions.ToDictionary(d => d.SeriesDimensionType);
            
            m_errors = new List<string>();
        }

        #endregion

        #region properties

        public abstract bool HasData { get; }

        public int ChartPositionIndex { get; set; }


        public abstract ISeries Series { get; }

        public abstract bool Visible { get; set; }

        public abstract bool Selected { get; set; }

        public bool Active
        {
            get { return m_active; }
            set
            {
                if (value.Equals(m_active))
                {
                    return;
                }

                // Data command processing is paused around the whole update and resumed in the
                // finally block, even if a dimension or the derived handler throws.
                var plotModel = AxisSystem.PlotModel;
                plotModel.PauseDataCommandProcessing();
                try
                {
                    // Since this can occur during a rebuild (before baselines are processed), we need a write lock.
                    Lock.EnterWriteLock();
                    try
                    {
                        m_active = value;
                        // Dimensions are told first, then the derived class reacts; both run under
                        // the write lock with m_active already holding the new value.
                        m_dimensions.Values.ForEach(d => d.HandleAxisSystemDataActiveStateChanged());
                        HandleActiveStateChanged();
                    }
                    finally
                    {
                        Lock.ExitWriteLock();
                    }
                }
                finally
                {
                    plotModel.ResumeDataCommandProcessing();
                }

                // Raised after the lock is released and command processing has resumed, as the
                // lock's own comment requires.
                NotifyActiveStateChanged();
            }
        }

        /// <summary>
        /// Unlike Active, this setter takes no lock and does not pause command processing. It
        /// stores the value and raises BaselineModeChanged only when the value differs.
        /// </summary>
        public BaselineMode BaselineMode
        {
            get { return m_baselineMode; }
            set
            {
                if (value.Equals(m_baselineMode))
                {
                    return;
                }
                m_baselineMode = value;
                NotifyBaselineModeChanged();
            }
        }

        public IEnumerable<IDimension> Dimensions
        {
            get
            {
                // The read lock covers only fetching the value collection; the caller enumerates
                // that live view after the lock has been released.
                Lock.EnterReadLock();
                try
                {
                    return m_dimensions.Values;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Returns null when no dimension of that type was passed to the constructor.
        /// </summary>
        public IDimension this[SeriesDimensionType dimensionType]
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    m_dimensions.TryGetValue(dimensionType, out var dimension);
                    return dimension;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        public bool HasError
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    return m_hasError;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Returns the stored list itself. SetErrors replaces it with a new list when errors are
        /// set, and clears it in place when they are cleared.
        /// </summary>
        public IEnumerable<string> Errors
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    return m_errors;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        public AxisSystem AxisSystem { get; private set; }

        public bool ApplySlowRollCompensation
        {
            get { return m_applySlowRollCompensation; }
            set
            {
                if (m_applySlowRollCompensation.Equals(value))
                {
                    return;
                }
                m_applySlowRollCompensation = value;
                NotifyApplySlowRollCompensationChanged();
            }
        }

        public abstract AxisSystemDataDescriptor Descriptor { get; }

        #endregion

        #region methods

        public abstract double GetDataLimitationIndexOffset();

        /// <summary>
        /// Converts a series index into this data's own index. TryGetSeriesIndex goes the other
        /// way, reporting through its return value whether a mapping was found.
        /// </summary>
        public abstract double GetAxisSystemDataIndex(double seriesIndex);

        public abstract bool TryGetSeriesIndex(double axisSystemDataIndex, out double seriesIndex);

        /// <summary>
        /// Hands hasError true with a null or empty error set an ArgumentException before any lock
        /// is taken. When neither the flag nor the messages change, the method returns without
        /// raising an event. Otherwise it writes under a write lock entered from an upgradeable
        /// read lock, and raises ErrorChanged after all locks are released.
        /// </summary>
        public void SetErrors(bool hasError, IEnumerable<string> errors = null)
        {
            if (hasError)
            {
                if (errors == null || !errors.Any())
                {
                    throw new ArgumentException($"No errors are provided when {nameof(SetErrors)} method is invoked with {nameof(hasError)} set to true");
                }
            }
            Lock.EnterUpgradeableReadLock();
            try
            {
                // Example: in error with a and b, then called with b and a, gives no change
                // because order is ignored. Calling with false while not in error returns at once.
                if (hasError == m_hasError)
                {
                    if (!hasError)
                    {
                        return;
                    }
                    if (AreErrorSame(errors))
                    {
                        return;
                    }
                }

                Lock.EnterWriteLock();
                try
                {
                    m_hasError = hasError;
                    if (hasError)
                    {
                        m_errors = errors.ToList();
                    }
                    else
                    {
                        m_errors.Clear();
                    }
                }
                finally
                {
                    Lock.ExitWriteLock();
                }

                // Only HandleRebuilt runs on this path; Rebuilt itself is not raised here, only
                // ErrorChanged below.
                if (!m_hasError)
                {
                    // If we were in error, we should rebuild
                    HandleRebuilt();
                }
            }
            finally
            {
                Lock.ExitUpgradeableReadLock();
            }

            NotifyErrorChanged(hasError);
        }

        /// <summary>
        /// Runs HandleRebuilt under the read lock only when active and not in error, then raises
        /// Rebuilt once the lock is released. In any other state it does nothing and raises
        /// nothing. HasError re-enters the read lock, which the recursion policy allows.
        /// </summary>
        public void Rebuild()
        {
            var rebuilt = false;

            Lock.EnterReadLock();
            try
            {
                if (Active && !HasError)
                {
                    HandleRebuilt();
                    rebuilt = true;
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }

            if (rebuilt)
            {
                NotifyRebuilt();
            }
        }

        protected abstract void HandleActiveStateChanged();

        protected abstract void HandleRebuilt();

        /// <summary>
        /// It is mandatory to detach from any event handlers before releasing the reference to prevent memory leaks.
        /// When overriding the Dispose method, always call base.Dispose after the derived class release any attached event handler.
        /// </summary>
        public virtual void Dispose()
        {
            // Copies the dimensions under the read lock and disposes them after releasing it, so
            // no dimension's Dispose runs with this lock held.
            IEnumerable<IDimension> dimensions = null;
            Lock.EnterReadLock();
            try
            {
                if (m_dimensions != null)
                {
                    dimensions = m_dimensions.Values.ToArray();
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }

            if (dimensions != null)
            {
                foreach (var dimension in dimensions)
                {
                    dimension.Dispose();
                }
            }
        }

        protected void NotifyVisibleStateChanged()
        {
            VisibleStateChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void NotifyRebuilt()
        {
            Rebuilt?.Invoke(this, EventArgs.Empty);
        }

        protected void NotifyActiveStateChanged()
        {
            ActiveStateChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void NotifySelectedStateChanged()
        {
            SelectedStateChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void NotifyBaselineModeChanged()
        {
            BaselineModeChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void NotifyBaselineDataChanged()
        {
            BaselineDataChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void NotifyApplySlowRollCompensationChanged()
        {
            ApplySlowRollCompensationChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void NotifySlowRollDataChanged()
        {
            SlowRollDataChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void NotifyErrorChanged(bool hasError)
        {
            ErrorChanged?.Invoke(this, new EventArgs<bool>(hasError));
        }
        /// <summary>
        /// Equal counts plus an intersection as large as the stored list count as the same set.
        /// Example: stored a and b against new b and a gives counts 2 and 2 and an intersection of
        /// 2, so nothing changes.
        /// </summary>
        private bool AreErrorSame(IEnumerable<string> errors)
        {
            //Take advantage of the fact that the default equality comparer is used for collections in Linq
            return m_errors.Count == errors.Count() && m_errors.Intersect(errors).Count() == m_errors.Count;
        }

        #endregion
    }
}
