/*
 * Generic bounded range whose two bounds and two inclusiveness flags live in four serialized
 * fields. Public changes go through setters that first compare with the stored value, then update
 * the field and raise that member's own event followed by RangeChanged, which carries a
 * propagateSync flag for listeners. Subclasses decide what validity and membership mean, while
 * equality and hashing look only at the two bounds.
 */
using System;

using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Range
{
    [ProtoContract(AsReferenceDefault = true)]
    public abstract class Range<T>
        where T : struct
    {
        #region Fields

        /// <summary>
        /// The serialized data maps onto the private fields, not the properties, so filling them
        /// from serialized data raises no change events.
        /// </summary>
        [ProtoMember(1)]
        private T m_min;

        [ProtoMember(2)]
        private T m_max;

        [ProtoMember(3)]
        private bool m_includeMin;

        [ProtoMember(4)]
        private bool m_includeMax;

        #endregion Fields

        #region Public events

        public event EventHandler? MinChanged = null;

        public event EventHandler? MaxChanged = null;

        public event EventHandler? IncludeMinChanged = null;

        public event EventHandler? IncludeMaxChanged = null;

        /// <summary>
        /// Raised after every bound or flag change, and once per SetRange call; its boolean
        /// argument carries the caller's propagateSync value.
        /// </summary>
        public event EventHandler<EventArgs<bool>>? RangeChanged = null;

        #endregion Public events

        #region Public properties

        public abstract bool IsValid { get; }

        public abstract bool IsValidOrEmpty { get; }

        public T Min
        {
            get { return m_min; }
            set { SetMin(value); }
        }

        public T Max
        {
            get { return m_max; }
            set { SetMax(value); }
        }

        public bool IncludeMin
        {
            get { return m_includeMin; }
            set { SetIncludeMin(value); }
        }

        public bool IncludeMax
        {
            get { return m_includeMax; }
            set { SetIncludeMax(value); }
        }

        #endregion Public properties

        #region Constructors & Destructors

        /// <summary>
        /// Both min and max are inclusive
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        protected Range(T min, T max)
        {
            // Writes the fields directly, raising no events, and makes both ends inclusive.
            m_min = min;
            m_max = max;
            m_includeMin = true;
            m_includeMax = true;
        }

#pragma warning disable CS8618 // Un champ non-nullable doit contenir une valeur non-null lors de la fermeture du constructeur. Envisagez d’ajouter le modificateur « required » ou de déclarer le champ comme nullable.
        /// <summary>
        /// Leaves both bounds at default(T) and both include flags false.
        /// </summary>
        protected Range()
#pragma warning restore CS8618 // Un champ non-nullable doit contenir une valeur non-null lors de la fermeture du constructeur. Envisagez d’ajouter le modificateur « required » ou de déclarer le champ comme nullable.
        {
        }

        #endregion Constructors & Destructors

        #region Public methods

        public bool SetRange(T min, T max, bool propagateSync = true)
        {
            // Returns false with no events when neither bound differs; the include flags are left
            // untouched in every case.
            if (min.Equals(m_min) && max.Equals(m_max))
            {
                return false;
            }

            if (!min.Equals(m_min))
            {
                m_min = min;
                this.NotifyMinChanged();
            }
            if (!max.Equals(m_max))
            {
                m_max = max;
                this.NotifyMaxChanged();
            }
            // A single RangeChanged after both bounds are updated, whereas setting Min and then
            // Max through the properties raises it twice, the first time with only Min changed.
            this.NotifyRangeChanged(propagateSync);

            return true;
        }

        public void CopyFrom(IReadOnlyRange<T> range)
        {
            // Copies only the bounds, with propagateSync true; this range's include flags stay as
            // they were.
            SetRange(range.Min, range.Max);
        }

        public abstract bool IsValueInRange(T value);

        #endregion Public methods

        #region Overloads

        public override bool Equals(object? obj)
        {
            // Ignores the include flags and the concrete subclass, so two different Range<float>
            // subclasses with the same bounds compare equal.
            return (obj is Range<T> range) && range.Min.Equals(m_min) && range.Max.Equals(m_max);
        }

        public override int GetHashCode()
        {
            // XOR keeps the hash consistent with Equals, though [a,b] and [b,a] share a hash.
            return m_min.GetHashCode() ^ m_max.GetHashCode();
        }

        public override string ToString()
        {
            // A valid range prints as 1-5; others use a comma, such as 5,1 for Min 5 and Max 1.
            return IsValid ? $"{Min}-{Max}" : $"{Min},{Max}";
        }

        #endregion Overloads

        #region Private methods

        /// <summary>
        /// The field is updated before the events fire so handlers read the new value; the property
        /// setters always pass propagateSync true.
        /// </summary>
        private void SetMin(T value, bool propagateSync = true)
        {
            if (value.Equals(m_min))
            {
                return;
            }

            m_min = value;
            this.NotifyMinChanged();
            this.NotifyRangeChanged(propagateSync);
        }

        private void SetMax(T value, bool propagateSync = true)
        {
            if (value.Equals(m_max))
            {
                return;
            }

            m_max = value;
            this.NotifyMaxChanged();
            this.NotifyRangeChanged(propagateSync);
        }

        private void SetIncludeMin(bool includeMin, bool propagateSync = true)
        {
            if (includeMin.Equals(m_includeMin))
            {
                return;
            }

            m_includeMin = includeMin;
            this.NotifyIncludeMinChanged();
            this.NotifyRangeChanged(propagateSync);
        }

        private void SetIncludeMax(bool includeMax, bool propagateSync = true)
        {
            if (includeMax.Equals(m_includeMax))
            {
                return;
            }

            m_includeMax = includeMax;
            this.NotifyIncludeMaxChanged();
            this.NotifyRangeChanged(propagateSync);
        }

        private void NotifyMinChanged()
        {
            MinChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyMaxChanged()
        {
            MaxChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyIncludeMinChanged()
        {
            IncludeMinChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyIncludeMaxChanged()
        {
            IncludeMaxChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyRangeChanged(bool propagateSync = true)
        {
            RangeChanged?.Invoke(this, new EventArgs<bool>(propagateSync));
        }

        #endregion Private methods
    }
}
