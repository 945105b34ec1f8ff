using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;


namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    /// <summary>
    /// Class representing a limit of an X-tran adaptive monitoring limit.
    /// </summary>
    public class DmsXtranAdaptiveMonitoringLimit : ConfigurationNodeChild, ICloneable, IConfigurationSerializationReferenceable, IDefinedObject
    {
        #region Fields

        /// <summary>
        /// Stays null until first read. The getter then fills it with zero in the input's default
        /// unit, if an input is known.
        /// </summary>
        PhysicalValue mLowerLimit;
        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DmsXtranAdaptiveMonitoringLimit()
        {
            // A new band starts with a neutral multiplier of one.
            Coefficient = 1m;
        }
        #endregion

        #region Public Properties

        internal int Revision
        {
            get
            {
                try
                {
                    // A detached limit has no alarm. That case gives -1 instead of an exception.
                    return Alarm.Revision;
                }
                catch (NullReferenceException)
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// An <see cref="IElementDefinition"/> and all its derived classes points to <see cref="DmsXtranAdaptiveMonitoringLimit.PersistanceDefinition"/>
        /// definition, so that persistence works with the adaptive monitoring limit object.
        /// </summary>
        public virtual IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <inheritdoc />
        public PhysicalValue LowerLimit
        {
            get
            {
                // The default is created once and kept. Later unit changes on the input do not
                // replace an already stored value.
                if (mLowerLimit == null &&
                    Alarm?.AdaptiveMonitoringInput?.PhysicalQuantity is { } adaptiveMonitoringOutputQuantity)
                {
                    mLowerLimit = new PhysicalValue(0, adaptiveMonitoringOutputQuantity.DefaultUnit);
                }

                return mLowerLimit;
            }

            set => mLowerLimit = value;
        }

        /// <inheritdoc />
        public PhysicalValue UpperLimit
        {
            get
            {
                var alarm = Alarm;
                // When the alarm has no upper limit yet, this getter writes zero in the input's
                // default unit back onto the alarm, so reading it has a side effect.
                if (alarm?.AdaptiveMonitoringUpperLimit == null)
                {
                    if (alarm?.AdaptiveMonitoringInput == null)
                    {
                        return null;
                    }

                    alarm.AdaptiveMonitoringUpperLimit =
                        new PhysicalValue(0, alarm.AdaptiveMonitoringInput.PhysicalQuantity.DefaultUnit);
                }

                //the only way NextLimit is null is that this limit is the last one
                if (NextLimit == null)
                {
                    //we need to check that the alarm.AdaptiveMonitoringUpperLimit limit is smaller than
                    //any lower limit not to break the limit collection validity
                    if (alarm.AdaptiveMonitoringUpperLimit.ConvertToReference().Value <=
                        alarm.AdaptiveMonitoringLimits.Max(e => e.LowerLimit.ConvertToReference().Value))
                    {
                        // The upper bound is raised to the highest lower limit, so the last band
                        // never ends up inverted.
                        return alarm.AdaptiveMonitoringLimits.Max(e => e.LowerLimit);
                    }
                    return alarm.AdaptiveMonitoringUpperLimit;
                }

                // Bands are contiguous. Each band ends where the next one by lower limit begins.
                return NextLimit.LowerLimit;
            }
        }
        public decimal Coefficient { get; set; }

        public DmsXtranAdaptiveMonitoringLimit NextLimit
        {
            get
            {
                if (Alarm == null)
                {
                    return null;
                }

                // Sorting runs on every call and uses each limit's LowerLimit. A limit whose lower
                // limit is null would throw here.
                var entities = Alarm.AdaptiveMonitoringLimits.OrderBy(l => l.LowerLimit.ConvertToReference().Value);
                // IndexOf gives -1 when this limit is not in the collection. In that case the
                // first sorted limit is returned.
                var index = entities.ToList().IndexOf(this);
                // For example, with three limits and this one at index 2, 3 <= 3 holds and there
                // is no next limit.
                if (entities.Count() <= index + 1)
                {
                    return null;
                }

                return entities.ElementAt(index + 1);
            }
        }
        #endregion

        /// <summary>
        /// Gets this limit's parent configuration object
        /// </summary>
        [DependsOnProperty("Parent")]
        public DmsXtranFixedLimitsAlarmBase Alarm => GetValue<DmsXtranFixedLimitsAlarmBase>("Alarm");
        #region IConfigurationSerializationReferenceable implementation

        /// <inheritdoc cref="IConfigurationSerializationReferenceable.Name" />
        public string Name => throw new NotSupportedException();

        /// <inheritdoc cref="IConfigurationSerializationReferenceable.SerializationDisplayedIdentifier" />
        public string SerializationDisplayedIdentifier => throw new NotSupportedException();
        #endregion

        #region Object override

        /// <summary>
        /// Clone method. Overridden from <see cref="System.ICloneable"/> only
        /// for convenience. Note that it's <b>not</b> a deep copy, since most of the member variables are
        /// primitive types or framework types.
        /// </summary>
        /// <returns>An exact copy of this object</returns>
        public object Clone()
        {
            // Alarm, and with it the parent, is not copied, so the clone is detached. Because the
            // LowerLimit getter runs here, an unset value can become zero in the default unit.
            var clone = new DmsXtranAdaptiveMonitoringLimit
            {
                LowerLimit = LowerLimit,
                Coefficient = Coefficient,

            };

            return clone;
        }
        #endregion

        #region PersistanceDefinition

        /// <summary>
        /// The element definition describing the structure that a <see cref="DmsXtranAdaptiveMonitoringLimit"/>
        /// can take when serialized / deserialized.
        /// </summary>
        /// <remarks>Object initializer declared in this class to make sure that explicit static constructor is invoked even if PersistanceDefinition is the only field referenced</remarks>
        public static readonly PersistedElementDefinition<DmsXtranAdaptiveMonitoringLimit> PersistanceDefinition;

        #endregion

        #region Constructors

        static DmsXtranAdaptiveMonitoringLimit()
        {
            var objectName = "DmsXtranAdaptiveMonitoringLimitObject";

            // Only LowerLimit and Coefficient are saved. The upper bound is always derived from
            // neighbouring limits or from the alarm.
            var propertyDefinitions = new IPropertyDefinition<DmsXtranAdaptiveMonitoringLimit>[]
            {
                new ObjectDefinition<DmsXtranAdaptiveMonitoringLimit, PhysicalValue>(
                    "LowerLimit",
                    adaptiveMonitoringLimit => adaptiveMonitoringLimit.LowerLimit,
                    (adaptiveMonitoringLimit, lowerLimit) => adaptiveMonitoringLimit.LowerLimit = lowerLimit),
                new ObjectDefinition<DmsXtranAdaptiveMonitoringLimit, decimal>(
                    "Coefficient",
                    adaptiveMonitoringLimit => adaptiveMonitoringLimit.Coefficient,
                    (adaptiveMonitoringLimit, coefficient) => adaptiveMonitoringLimit.Coefficient = coefficient)
            };

            PersistanceDefinition = new PersistedElementDefinition<DmsXtranAdaptiveMonitoringLimit>(
                objectName,
                propertyDefinitions,
                () => new DmsXtranAdaptiveMonitoringLimit());
        }
        #endregion
    }
}
