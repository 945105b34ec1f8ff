/*
 * Holds an observable quality filter: an active flag and a set of qualities, both guarded by one
 * reader/writer lock. A setter ignores a value equal to the current one. Otherwise it snapshots
 * the old state with Clone and stores the new value. It then releases the lock and raises
 * FilterDefinitionChanged, passing the snapshot as the old definition and this live instance as
 * the new one. Equality compares the flag and the contents of the qualities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public class SeriesQualityFilterDefinition : ISeriesFilterDefinition, IEquatable<SeriesQualityFilterDefinition>, ICloneable<SeriesQualityFilterDefinition>
    {
        /// <summary>
        /// Recursive locking is allowed, so a thread that already holds the lock may enter it
        /// again.
        /// </summary>
        private readonly ReaderWriterLockSlim m_lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        private IEnumerable<LantariaQuality> m_qualities;
        private bool m_active;
        /// <summary>
        /// The event is raised after the write lock is released, so handlers run with no lock of
        /// this instance held.
        /// </summary>
        public event EventHandler<ISeriesFilterDefinition, EventArgs<SeriesQualityFilterDefinitionChangedEventArgs>> FilterDefinitionChanged;
        public IEnumerable<LantariaQuality> Qualities
        {
            get
            {
                m_lock.EnterReadLock();

                try
                {
                    // Returns the stored sequence itself, not a copy.
                    return m_qualities;
                }
                finally
                {
                    m_lock.ExitReadLock();
                }
            }
            set
            {
                m_lock.EnterWriteLock();

                SeriesQualityFilterDefinition oldQualityFilterDefinition;

                try
                {
                    // If the new sequence has equal content, the setter returns early: the finally
                    // block still releases the lock, and no event is raised.
                    if (EnumerableExtension.ContentEquals(m_qualities, value))
                    {
                        return;
                    }

                    //Clone here since we need to return a snapshot!
                    oldQualityFilterDefinition = Clone();
                    // This line is reached only on a real change, so oldQualityFilterDefinition is
                    // always assigned before the notification below.
                    m_qualities = value;
                }
                finally
                {
                    m_lock.ExitWriteLock();
                }

                NotifyFilterDefinitionChanged(oldQualityFilterDefinition);
            }
        }

        public bool Active
        {
            get
            {
                m_lock.EnterReadLock();

                try
                {
                    return m_active;
                }
                finally
                {
                    m_lock.ExitReadLock();
                }
            }
            set
            {
                m_lock.EnterWriteLock();

                SeriesQualityFilterDefinition oldQualityFilterDefinition;

                try
                {
                    if (m_active == value)
                    {
                        return;
                    }

                    oldQualityFilterDefinition = Clone();
                    m_active = value;
                }
                finally
                {
                    m_lock.ExitWriteLock();
                }

                NotifyFilterDefinitionChanged(oldQualityFilterDefinition);
            }
        }

        public SeriesQualityFilterDefinition()
        {
            // A new definition starts inactive with no qualities, so the quality filter lets every
            // non-null item pass.
            m_qualities = new LantariaQuality[0];
            m_active = false;
        }

        public SeriesQualityFilterDefinition Clone()
        {
            // The qualities are copied into a new array, so the snapshot does not share this
            // instance's sequence. The new instance's setters take only its own lock.
            return new SeriesQualityFilterDefinition { Active = m_active, Qualities = m_qualities.ToArray() };
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public bool Equals(SeriesQualityFilterDefinition other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return m_active == other.m_active && EnumerableExtension.ContentEquals(m_qualities, other.m_qualities);
        }

        private void NotifyFilterDefinitionChanged(SeriesQualityFilterDefinition oldQualityFilterDefinition)
        {
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot lead to invoking null.
            var handler = FilterDefinitionChanged;
            if (handler != null)
            {
                var eventArgs = new SeriesQualityFilterDefinitionChangedEventArgs(oldQualityFilterDefinition, this);
                handler(this, new EventArgs<SeriesQualityFilterDefinitionChangedEventArgs>(eventArgs));
            }
        }
    }

    /// <summary>
    /// Carries the snapshot taken before the change and the live definition after it, so
    /// NewQualityFilterDefinition also reflects any later changes.
    /// </summary>
    public class SeriesQualityFilterDefinitionChangedEventArgs : EventArgs
    {
        public SeriesQualityFilterDefinition OldQualityFilterDefinition { get; private set; }
        public SeriesQualityFilterDefinition NewQualityFilterDefinition { get; private set; }

        public SeriesQualityFilterDefinitionChangedEventArgs(SeriesQualityFilterDefinition oldFilterDefinition, SeriesQualityFilterDefinition newFilterDefinition)
        {
            OldQualityFilterDefinition = oldFilterDefinition;
            NewQualityFilterDefinition = newFilterDefinition;
        }
    }
}
