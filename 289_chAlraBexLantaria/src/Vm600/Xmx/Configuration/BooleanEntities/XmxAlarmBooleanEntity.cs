/*
 * Represents a boolean configuration node tied to one limit of a parent alarm, and draws most of
 * its identity and state from that alarm, reached by casting Parent to IXmxAlarm. Limit is its
 * only persisted property of its own; the static definition stores it under "Limit", chains to the
 * base boolean entity's definition, and rebuilds instances through the Guid constructor. Name and
 * the serialization identifier both come from the limit's localized string, and the identifier is
 * prefixed with the alarm's hardware hierarchy path and a dot. Activity and input eligibility
 * combine the entity's own flag, the alarm's state and whether the alarm has disabled this
 * particular limit.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Extension;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.BooleanEntities
{
    /// <inheritdoc />
    public class XmxAlarmBooleanEntity : XmxBooleanEntity
    {
        /// <summary>
        /// Assigned once in the static constructor and returned by ElementDefinition, so every
        /// instance shares the same persistence schema.
        /// </summary>
        public static readonly PersistedElementDefinition<XmxAlarmBooleanEntity> PersistanceDefinition;

        /// <inheritdoc />
        public IXmxAlarm Alarm => Parent as IXmxAlarm;

        /// <inheritdoc />
        public AlarmBooleanEntityLimit Limit { get; private set; }

        protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider
            .XmxAlarmBooleanEntity;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <inheritdoc />
        public XmxScalarComponent ScalarComponent => Alarm?.ScalarComponent;

        /// <inheritdoc />
        public override string TypeName => Lantaria.Vm600.Properties.Resources.XmxAlarmBooleanEntity_TypeName;

        /// <inheritdoc />
        public override string Name => Limit.GetLocalizedString();

        /// <inheritdoc />
        public override string SerializationDisplayedIdentifier =>
            Alarm.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _) + "." +
            Limit.GetLocalizedString();

        /// <inheritdoc />
        public override bool IsActive => Alarm.IsActive && !Alarm.IsLimitDisabled(Limit);

        /// <inheritdoc />
        public override IDevice Device => Alarm.DataEntity.ProcessingBlock.Device;

        /// <summary>
        /// Backs both public support flags: the entity is usable as input only when it is enabled,
        /// its alarm is enabled and the alarm has not disabled this limit; for example, an enabled
        /// entity under an enabled alarm whose limit is disabled gives false.
        /// </summary>
        private bool IsSupportedForInput => !IsDisabled && !Alarm.IsDisabled && !Alarm.IsLimitDisabled(Limit);

        /// <inheritdoc />
        public bool IsSupportedForLogicalFunctionInput => IsSupportedForInput;

        /// <inheritdoc />
        public bool IsSupportedForRelayInput => IsSupportedForInput;

        /// <summary>
        /// Leaves Limit at its default value.
        /// </summary>
        internal XmxAlarmBooleanEntity()
        {
        }

        /// <summary>
        /// Limit has a private setter, so this constructor and the persistence setter lambda are
        /// the only places it is assigned.
        /// </summary>
        public XmxAlarmBooleanEntity(AlarmBooleanEntityLimit limit)
        {
            Limit = limit;
        }

        /// <inheritdoc />
        /// <param name="id">The node id</param>
        internal XmxAlarmBooleanEntity(Guid id):base(id)
        {
        }

        /// <summary>
        /// Runs before the type is first used, so PersistanceDefinition is set before any instance
        /// reports it through ElementDefinition.
        /// </summary>
        static XmxAlarmBooleanEntity()
        {
            // Limit is read and written through lambdas because its setter is private; the factory
            // lambda rebuilds nodes with their persisted id, and the base entity's definition is
            // passed as the parent definition.
            PersistanceDefinition =
                new PersistedElementDefinition<XmxAlarmBooleanEntity>("AlarmBooleanEntity",
                    new IPropertyDefinition<XmxAlarmBooleanEntity>[]
                    {
                        new ObjectDefinition<XmxAlarmBooleanEntity, AlarmBooleanEntityLimit>(
                            "Limit",
                            e => e.Limit,
                            (e, limit) => e.Limit = limit,
                            true),
                    }, id => new XmxAlarmBooleanEntity(id), XmxBooleanEntity.PersistanceDefinition);
        }
    }
}
