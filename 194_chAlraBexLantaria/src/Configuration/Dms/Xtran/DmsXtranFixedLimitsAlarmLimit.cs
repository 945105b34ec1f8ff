/*
 * Holds one limit of a fixed-limits alarm: a threshold, a hysteresis, a time delay and latch and
 * disable flags, tied to a parent alarm and told apart within it by EntityLimitType. Limit and
 * Hysteresis are stored raw but read through IsInvalidUnitsGroup and GetDefaultValue. A value
 * whose unit group does not match the alarm's LimitPhysicalQuantity is therefore reported in that
 * quantity's default unit, keeping its number, or 0 when unset. UpdateUnit rewrites the stored
 * values into a new unit. The static constructor builds the persistence definition that reads and
 * writes five properties through these accessors.
 */
using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public class DmsXtranFixedLimitsAlarmLimit : UndoableBase, IFixedLimitsAlarmLimit, ICloneable
    {
        #region Private Fields

        int _Id;
        PhysicalValue _Limit;
        PhysicalValue _Hysteresis;
        DmsXtranFixedLimitsAlarmBase _Alarm;

        #endregion

        #region Public Fields

        public static readonly PersistedElementDefinition<DmsXtranFixedLimitsAlarmLimit> PersistanceDefinition;

        #endregion

        #region Private Properties

        /// <summary>
        /// Builds a key from the parent alarm's Id and Revision and the limit type as a byte. With
        /// no alarm the dereference throws NullReferenceException, which is caught so that null is
        /// returned. The setter discards its value.
        /// </summary>
        DmsXtranFixedLimitsAlarmLimitKey Key
        {
            get
            {
                try
                {
                    return new DmsXtranFixedLimitsAlarmLimitKey(Alarm.Id, Alarm.Revision, (byte)EntityLimitType);
                }
                catch (NullReferenceException)
                {
                    return null;
                }
            }
            set
            {
            }
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// The limit type as a byte, the same value Key uses as its alarm index.
        /// </summary>
        internal byte AlarmIndex => (byte)EntityLimitType;

        #endregion

        #region Public Properties

        /// <summary>
        /// Change tracking applies only once the limit is attached to an alarm.
        /// </summary>
        public override bool MustBeTracked => Alarm != null;

        public virtual IElementDefinition ElementDefinition => PersistanceDefinition;
        #endregion

        #region IFixedLimitsAlarmLimit implementation

        /// <summary>
        /// True only when the parent alarm is active and this limit is enabled; requires Alarm to
        /// be set.
        /// </summary>
        public bool IsActive => Alarm.IsActive && !IsDisabled;

        /// <summary>
        /// New limits start disabled; the DefaultValue attribute records the same value.
        /// </summary>
        [DefaultValue(true)]
        public bool IsDisabled { get; set; } = true;

        /// <summary>
        /// The severity is looked up on the parent alarm, using the limit type as an integer;
        /// requires Alarm to be set.
        /// </summary>
        public SeverityLevel SeverityLevel => Alarm.GetSeverityLevel((int)EntityLimitType);

        [DefaultValue(false)]
        public bool IsLatched { get; set; }

        public PhysicalValue Limit
        {
            // For example, a stored 5 whose unit group differs from the alarm quantity's reads as
            // 5 in that quantity's default unit, while the field keeps its original unit.
            get => IsInvalidUnitsGroup(_Limit) ? GetDefaultValue(_Limit) : _Limit;
            set => _Limit = value;
        }

        public PhysicalValue Hysteresis
        {
            // Uses the same fallback as Limit.
            get => IsInvalidUnitsGroup(_Hysteresis) ? GetDefaultValue(_Hysteresis) : _Hysteresis;
            set => _Hysteresis = value;
        }

        public virtual int Id
        {
            get => _Id;
            // The field is assigned before CheckId runs, so a negative value is stored and then an
            // InvalidOperationException is thrown.
            protected set
            {
                _Id = value;
                CheckId();
            }
        }

        public TimeSpan TimeDelay { get; set; }

        public TimeSpan TimeDelayMaxValue
        {
            get { throw new NotImplementedException(); }
        }

        public DmsXtranFixedLimitsAlarmBase Alarm
        {
            get => _Alarm;
            set => _Alarm = value;
        }

        /// <summary>
        /// Selects which limit of the alarm this is; Key, AlarmIndex and SeverityLevel all derive
        /// from it.
        /// </summary>
        public AlarmBooleanEntityLimit EntityLimitType { get; set; }
        #endregion

        #region Private Methods
        #region Private Methods

        protected virtual void CheckId()
        {
            if (_Id < 0)
            {
                throw new InvalidOperationException("Id cannot be smaller than 0. ( Id = " + _Id + " )");
            }
        }
        #endregion

        #endregion

        #region Constructors
        #region Constructors

        /// <summary>
        /// Used by the persistence factory and by Clone; Alarm stays null until assigned.
        /// </summary>
        internal DmsXtranFixedLimitsAlarmLimit()
        {
        }

        /// <summary>
        /// Throws ArgumentNullException when alarm is null.
        /// </summary>
        internal DmsXtranFixedLimitsAlarmLimit(DmsXtranFixedLimitsAlarmBase alarm, AlarmBooleanEntityLimit entityLimitType)
        {
            Alarm = alarm ?? throw new ArgumentNullException("alarm");
            EntityLimitType = entityLimitType;
        }
        #endregion

        #endregion

        #region Internal Methods

        /// <summary>
        /// When a stored value's unit is in the same group as unit, the value is converted to it;
        /// otherwise only the unit is replaced. For example, a stored 5 in a unit of another group
        /// becomes 5 in unit, and a missing value becomes 0 in unit. Limit and Hysteresis are
        /// handled the same way, one after the other.
        /// </summary>
        public void UpdateUnit(Unit unit)
        {
            if (_Limit != null &&
                _Limit.Unit != null &&
                _Limit.Unit.UnitsGroup.Equals(unit.UnitsGroup))
            {
                _Limit = Limit.ConvertTo(unit);
            }
            else
            {
                _Limit = _Limit != null ? new PhysicalValue(_Limit.Value, unit) : new PhysicalValue(0, unit);
            }
            if (_Hysteresis != null &&
                _Hysteresis.Unit != null &&
                _Hysteresis.Unit.UnitsGroup.Equals(unit.UnitsGroup))
            {
                _Hysteresis = _Hysteresis.ConvertTo(unit);
            }
            else
            {
                _Hysteresis = _Hysteresis != null ? new PhysicalValue(_Hysteresis.Value, unit) : new PhysicalValue(0, unit);
            }
        }

        /// <summary>
        /// Id and Alarm are not set on the clone, so it is detached, with MustBeTracked false,
        /// until it is attached to an alarm.
        /// </summary>
        public DmsXtranFixedLimitsAlarmLimit Clone()
        {
            // Alarm is not copied. The raw fields are cloned, so no unit fallback
            // is applied.
            var clone = new DmsXtranFixedLimitsAlarmLimit
            {
                IsDisabled = IsDisabled,
                IsLatched = IsLatched,
                Hysteresis = _Hysteresis?.Clone(),
                Limit = _Limit?.Clone(),
                TimeDelay = TimeDelay,
                EntityLimitType = EntityLimitType
            };
            return clone;
        }
        #endregion

        #region ICloneable implementation

        /// <summary>
        /// Explicit interface member that forwards to the typed Clone.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }
        #endregion

        /// <summary>
        /// True means the stored value should not be returned as is. That is the case when the
        /// value, the alarm or the alarm's quantity is missing, or when the value's unit group
        /// differs from the quantity's.
        /// </summary>
        private bool IsInvalidUnitsGroup(PhysicalValue value)
        {
            if (value == null || Alarm == null)
            {
                return true;
            }

            var alarmPhysicalQuantity = Alarm.LimitPhysicalQuantity;
            if (alarmPhysicalQuantity == null)
            {
                return true;
            }

            return !value.Unit.UnitsGroup.Equals(alarmPhysicalQuantity.UnitsGroup);
        }

        /// <summary>
        /// Returns currentValue unchanged, possibly null, when there is no alarm quantity to fall
        /// back to. Otherwise it keeps the number, or 0 for null, in the quantity's default unit.
        /// </summary>
        private PhysicalValue GetDefaultValue(PhysicalValue currentValue)
        {
            if (Alarm == null ||
                Alarm.LimitPhysicalQuantity == null)
            {
                return currentValue;
            }

            return new PhysicalValue(currentValue != null ? currentValue.Value : 0f, Alarm.LimitPhysicalQuantity.DefaultUnit);
        }

        #region Class Constructor

        /// <summary>
        /// Id, Alarm and EntityLimitType are not persisted. Limit and Hysteresis are read for
        /// saving through their fallback getters.
        /// </summary>
        static DmsXtranFixedLimitsAlarmLimit()
        {
            var objectName = "DmsXtranFixedLimitsAlarmLimitObject";

            var propertyDefinitions = new IPropertyDefinition<DmsXtranFixedLimitsAlarmLimit>[]
            {
                new ObjectDefinition<DmsXtranFixedLimitsAlarmLimit, bool>(
                    "IsDisabled",
                    alarmLimit => alarmLimit.IsDisabled,
                    (alarmLimit, isDisabled) => alarmLimit.IsDisabled = isDisabled),
                new ObjectDefinition<DmsXtranFixedLimitsAlarmLimit, PhysicalValue>(
                    "Limit",
                    alarmLimit => alarmLimit.Limit,
                    (alarmLimit, limit) => alarmLimit.Limit = limit),
                new ObjectDefinition<DmsXtranFixedLimitsAlarmLimit, PhysicalValue>(
                    "Hysteresis",
                    alarmLimit => alarmLimit.Hysteresis,
                    (alarmLimit, hysteresis) => alarmLimit.Hysteresis = hysteresis),
                new ObjectDefinition<DmsXtranFixedLimitsAlarmLimit, TimeSpan>(
                    "TimeDelay",
                    alarmLimit => alarmLimit.TimeDelay,
                    (alarmLimit, timeDelay) =>  alarmLimit.TimeDelay = timeDelay),
                new ObjectDefinition<DmsXtranFixedLimitsAlarmLimit, bool>(
                    "IsLatched",
                    alarmLimit => alarmLimit.IsLatched,
                    (alarmLimit, isLatched) => alarmLimit.IsLatched = isLatched)
            };

            PersistanceDefinition = new PersistedElementDefinition<DmsXtranFixedLimitsAlarmLimit>(
                objectName,
                propertyDefinitions,
                () => new DmsXtranFixedLimitsAlarmLimit());
        }
        #endregion
    }
}
