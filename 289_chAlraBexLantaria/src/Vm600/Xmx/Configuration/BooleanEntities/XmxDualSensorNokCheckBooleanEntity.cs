/*
 * A boolean entity that lives under an XMX monitoring configuration section and takes its device,
 * activity and display identifier from that section's processing block. Its display name is a
 * fixed resource string, and its persistence definition chains to XmxBooleanEntity's.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.BooleanEntities
{
    public class XmxDualSensorNokCheckBooleanEntity : XmxBooleanEntity
    {
        public static new readonly PersistedElementDefinition<XmxDualSensorNokCheckBooleanEntity> PersistanceDefinition;

        protected override ConfigurationNodeType NodeType
        {
            get { return XmxConfigurationNodeTypeProvider.XmxDualSensorNokCheckBooleanEntity; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// The as cast gives null when the parent is not an XmxMonitoringConfigurationSection, and
        /// the member access then throws; the identifier, IsActive and Device getters all pass
        /// through here.
        /// </summary>
        public XmxProcessingBlock ProcessingBlock => (Parent as XmxMonitoringConfigurationSection).ProcessingBlock;
        
        public override string TypeName
        {
            // Uses the same resource string as XmxSensorNokCheckBooleanEntity, so both entity
            // kinds show the same type name.
            get { return Lantaria.Vm600.Properties.Resources.XmxSensorNokCheckBooleanEntity_TypeName; }
        }

        public override string Name
        {
            get { return TypeName; }
        }

        public override string SerializationDisplayedIdentifier
        {
            get
            {
                // The hierarchy is built for the processing block, not for this node, and the type
                // name is added as the last part; for a block hierarchy "A.B" the result is "A.B."
                // followed by the type name.
                var hierarchy = ProcessingBlock.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _, false, null, null);
                return $"{hierarchy}.{this.TypeName}";
            }
        }

        /// <summary>
        /// Overrides the base rule: activity comes from the processing block, not from the direct
        /// parent.
        /// </summary>
        public override bool IsActive => ProcessingBlock.IsActive;

        public override IDevice Device
        {
            get { return ProcessingBlock.Device; }
        }

        public XmxDualSensorNokCheckBooleanEntity()
        {
        }

        /// <summary>
        /// Used by the factory lambda in the persistence definition below to build an instance with
        /// a known id.
        /// </summary>
        internal XmxDualSensorNokCheckBooleanEntity(Guid id) : base(id)
        {
        }

        static XmxDualSensorNokCheckBooleanEntity()
        {
            // No extra properties are persisted; the lambda lets the definition create instances
            // from an id, and the last argument chains it to the base definition.
            PersistanceDefinition = new PersistedElementDefinition<XmxDualSensorNokCheckBooleanEntity>(typeof(XmxDualSensorNokCheckBooleanEntity).Name,
                new IPropertyDefinition<XmxAlarmBooleanEntity>[]
                {
                }, id => new XmxDualSensorNokCheckBooleanEntity(id), XmxBooleanEntity.PersistanceDefinition);
        }
    }
}
