/*
 * Specialises the fixed-limits alarm base for phase. It fixes the event definition, the node type
 * and the persistence name, and takes the limit quantity and scalar component from the alarm's
 * data entity.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public class DmsXtranPhaseFixedLimitsAlarm : DmsXtranFixedLimitsAlarmBase
    {
        #region Fields

        public static readonly PersistedElementDefinition<DmsXtranPhaseFixedLimitsAlarm> PersistanceDefinition;

        #endregion
        #region Constructors

        /// <summary>
        /// Both constructors pass the phase event definition; the Guid overload is the one the
        /// persistence factory calls.
        /// </summary>
        public DmsXtranPhaseFixedLimitsAlarm()
            : base(DmsEventDefinitionsProvider.PhaseFixedLimitAlarm)
        {
        }

        public DmsXtranPhaseFixedLimitsAlarm(Guid id)
            : base(id, DmsEventDefinitionsProvider.PhaseFixedLimitAlarm)
        {
        }
        #endregion

        #region Public Properties

        protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranPhaseFixedLimitAlarm;

        /// <summary>
        /// Null unless the entity implements IVectorDataEntity; the limits then return their stored
        /// values unchanged.
        /// </summary>
        public override PhysicalQuantity LimitPhysicalQuantity => (Entity as IVectorDataEntity)?.PhasePhysicalQuantity;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override IDmsScalarComponent ScalarComponent
        {
            get
            {
                // Only entities that expose extracted phase data are supported; any other entity,
                // including null, throws NotSupportedException.
                if (Entity is IDmsPhaseExtractedDataOwnerDataEntity entity)
                {
                    return entity.PhaseScalarComponent;
                }

                throw new NotSupportedException();
            }
        }
        #endregion

        /// <summary>
        /// Declares no properties of its own and passes the base alarm's definition, creating
        /// instances from a Guid.
        /// </summary>
        static DmsXtranPhaseFixedLimitsAlarm()
        {
            PersistanceDefinition = new PersistedElementDefinition<DmsXtranPhaseFixedLimitsAlarm>("DmsXtranPhaseFixedLimitsAlarmObject",
                new IPropertyDefinition<DmsXtranPhaseFixedLimitsAlarm>[0], id => new DmsXtranPhaseFixedLimitsAlarm(id), DmsXtranFixedLimitsAlarmBase.PersistanceDefinition);
        }
    }
}
