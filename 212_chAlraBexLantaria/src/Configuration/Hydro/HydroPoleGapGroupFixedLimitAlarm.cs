/*
 * Represents the fixed-limit server alarm of one pole in a pole-gap group, whose limits, regions,
 * unit, event-generation flag and activation state are not stored here but read from the
 * fixed-limit alarm of the parent pole's PoleGapGroup. Its persistence definition adds no
 * properties of its own, so apart from the base node data only its identity is saved. The only
 * thing it owns is its severity-change event entity, created by both constructors. The forwarding
 * members require the parent to be a HydroPoleGapGroupPoleDataEntity whose group has a fixed-limit
 * alarm.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Hydro.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    public class HydroPoleGapGroupFixedLimitAlarm : ConfigurationNode, IFixedLimitsAlarmWithUnit, ILimitRegionContainer
    {
        #region PersistanceDefinition

        /// <summary>PersistedElementDefinition for this type</summary>
        public static readonly PersistedElementDefinition<HydroPoleGapGroupFixedLimitAlarm> PersistanceDefinition =
            new PersistedElementDefinition<HydroPoleGapGroupFixedLimitAlarm>("HydroPoleGapGroupFixedLimitAlarm",
                                                                               new IPropertyDefinition<HydroPoleGapGroupFixedLimitAlarm>[]
                                                                               {
                                                                               },
                                                                               id => new HydroPoleGapGroupFixedLimitAlarm(id),
                                                                               ConfigurationNode.PersistanceDefinition, new[] { "IsEventGenerationDisabled", "Limits", "Limits.Unit",
                                                                               "Regions" });

        #endregion

        #region Fields

        /// <summary>
        /// Each pole alarm gets its own event entity even though its limits come from the group
        /// alarm.
        /// </summary>
        private LantariaAlarmEventEntity _severityLevelChangeEvent;

        #endregion

        #region Contructors

        /// <summary>
        /// For serialization
        /// </summary>
        public HydroPoleGapGroupFixedLimitAlarm()
        {
            // Both constructors create and register the event entity; nothing else needs setting
            // up because all other state is read from the group.
            Initialize();
        }

        /// <summary>
        /// For Persistence
        /// </summary>
        public HydroPoleGapGroupFixedLimitAlarm(Guid id)
            : base(id)
        {
            Initialize();
        }

        #endregion

        #region Instance Methods

        #region IFixedLimitsAlarm members

        /// <summary>
        /// Similar
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public Boolean IsSimilar(IFixedLimitsAlarm other)
        {
            return FixedLimitsAlarmComparerHelper.IsSimilar(this, other);
        }

        /// <summary>
        /// IsSimilarFsd
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public Boolean IsSimilarFsd(IFixedLimitsAlarm other)
        {
            return FixedLimitsAlarmComparerHelper.IsSimilarFsd(this, other);
        }

        #endregion

        /// <summary>
        /// Has no child nodes.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }

        #endregion

        #region Private Methods

        private void Initialize()
        {
            _severityLevelChangeEvent = new LantariaAlarmEventEntity(EventDefinitionsProvider.FixedLimitsServerAlarm, this);
            AddEventEntity(_severityLevelChangeEvent);
        }

        #endregion

        #region Properties 

        protected override ConfigurationNodeType NodeType => HydroConfigurationNodeTypeProvider.HydroPoleGapGroupFixedLimitAlarm;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// The same parent is exposed as HydroStaticDataEntity, data entity and alarms owner; each
        /// of them is null when the parent is not a HydroPoleGapGroupPoleDataEntity.
        /// </summary>
        IStaticDataEntity ILimitRegionContainer.Entity => Entity;

        #region IFixedLimitsAlarmWithUnit implementation

        /// <summary>
        /// Entity
        /// </summary>
        public HydroStaticDataEntity Entity => TypedDataEntity;

        /// <summary>
        /// Entity
        /// </summary>
        [DependsOnProperty("Parent")]
        public HydroPoleGapGroupPoleDataEntity TypedDataEntity => GetValue<HydroPoleGapGroupPoleDataEntity>("Parent");

        /// <summary>
        /// DataEntity
        /// </summary>
        public IDataEntity DataEntity => TypedDataEntity;

        /// <summary>
        /// Always reported as a server alarm, matching the group alarm's category.
        /// </summary>
        public AlarmCategory Category => AlarmCategory.Server;

        /// <summary>
        /// SeverityLevelChangeEvent
        /// </summary>
        public ILantariaAlarmEventEntity SeverityLevelChangeEvent => _severityLevelChangeEvent;

        /// <summary>
        /// Read-only here; the flag can only be changed on the group alarm.
        /// </summary>
        public Boolean IsEventGenerationDisabled { get { return TypedDataEntity.PoleGapGroup.FixedLimitAlarm.IsEventGenerationDisabled; } }

        public override ActivationState ActivationState
        {
            get
            {
                // Decided from the group alarm's IsDisabled together with this pole's entity, so
                // disabling the group alarm affects every pole alarm under it.
                return DetermineActivationState(TypedDataEntity.PoleGapGroup.FixedLimitAlarm.IsDisabled, Entity);
            }
        }

        /// <summary>
        /// Returns the group alarm's own collection, so edits made through it change the regions of
        /// the whole group.
        /// </summary>
        public RegionCollection Regions { get { return TypedDataEntity.PoleGapGroup.FixedLimitAlarm.Regions; }}

        /// <summary>
        /// Limits
        /// </summary>
        /// <remarks>These values are in the Unit that LimitUnits defines.</remarks>
        LimitCollection ILimitRegionContainer.Limits => TypedDataEntity.PoleGapGroup.FixedLimitAlarm.Limits;

        public IAlarmsOwner Owner => TypedDataEntity;
        /// <summary>
        /// The interface arrays also come from the group alarm, including its caching.
        /// </summary>
        PhysicalValue[] IFixedLimitsAlarm.Limits => ((IFixedLimitsAlarm)TypedDataEntity.PoleGapGroup.FixedLimitAlarm).Limits;

        SeverityLevel[] IFixedLimitsAlarm.Regions => ((IFixedLimitsAlarm)TypedDataEntity.PoleGapGroup.FixedLimitAlarm).Regions;

        public Unit LimitsUnit
        {
            // There is no setter, so a pole alarm always uses the group alarm's unit.
            get { return TypedDataEntity.PoleGapGroup.FixedLimitAlarm.LimitsUnit; }
        }

        /// <summary>Not possible to set !</summary>
        public override String Name => Properties.Resources.FixedLimitsServerAlarm_Name;

        #endregion
        #endregion
    }
}
