/*
 * Specialises the fixed-limits alarm base for frequency. It fixes the event definition, the node
 * type and the persistence name. It resolves the limit quantity and the scalar component from the
 * alarm's data entity, whose type decides which component is returned.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public class DmsXtranFrequencyFixedLimitsAlarm : DmsXtranFixedLimitsAlarmBase
    {
        #region Fields

        public static readonly PersistedElementDefinition<DmsXtranFrequencyFixedLimitsAlarm> PersistanceDefinition;

        #endregion

        #region Constructors
        /// <summary>
        /// Both constructors pass the frequency event definition; the Guid overload is the one the
        /// persistence factory calls.
        /// </summary>
        public DmsXtranFrequencyFixedLimitsAlarm()
            : base(DmsEventDefinitionsProvider.FrequencyFixedLimitAlarm)
        {
        }

        public DmsXtranFrequencyFixedLimitsAlarm(Guid id)
            : base(id, DmsEventDefinitionsProvider.FrequencyFixedLimitAlarm)
        {
        }
        #endregion

        #region Public Properties

        protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranFrequencyFixedLimitAlarm;

        /// <summary>
        /// Null when the entity is not a frequency-line entity; the limits then return their stored
        /// values unchanged.
        /// </summary>
        public override PhysicalQuantity LimitPhysicalQuantity => (Entity as IFrequencyLineDataEntity)?.FrequencyPhysicalQuantity;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Only the two entity types tested below are supported; any other entity, including null,
        /// throws NotSupportedException.
        /// </summary>
        public override IDmsScalarComponent ScalarComponent
        {
            get
            {
                if (Entity is DmsXtranFrequencyLineDataEntity)
                {
                    return ((DmsXtranFrequencyLineDataEntity)Entity).FrequencyScalarComponent;
                }

                if (Entity is DmsXtranPhasorDataEntity)
                {
                    return ((DmsXtranPhasorDataEntity)Entity).FrequencyScalarComponent;
                }

                throw new NotSupportedException();
            }
        }
        #endregion

        /// <summary>
        /// Declares no properties of its own and passes the base alarm's definition, creating
        /// instances from a Guid.
        /// </summary>
        static DmsXtranFrequencyFixedLimitsAlarm()
        {
            PersistanceDefinition = new PersistedElementDefinition<DmsXtranFrequencyFixedLimitsAlarm>("DmsXtranFrequencyFixedLimitsAlarmObject",
                new IPropertyDefinition<DmsXtranFrequencyFixedLimitsAlarm>[0], id => new DmsXtranFrequencyFixedLimitsAlarm(id), DmsXtranFixedLimitsAlarmBase.PersistanceDefinition);
        }
    }
}
