/*
 * A boolean entity that sits directly under an XMX input channel and takes its device, activity
 * and display identifier from that channel. Its display name is a fixed resource string, and its
 * persistence definition chains to XmxBooleanEntity's, with a factory that builds instances from
 * an id.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.BooleanEntities
{
    public class XmxSensorNokCheckBooleanEntity : XmxBooleanEntity
    {
        public static new readonly PersistedElementDefinition<XmxSensorNokCheckBooleanEntity> PersistanceDefinition;

        protected override ConfigurationNodeType NodeType
        {
            get { return XmxConfigurationNodeTypeProvider.XmxSensorNokCheckBooleanEntity; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Null when the parent is not an XmxInputChannel; the identifier, IsActive and Device
        /// getters then throw, because each one dereferences this property.
        /// </summary>
        public XmxInputChannel InputChannel => Parent as XmxInputChannel;

        public override string TypeName
        {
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
                // The hierarchy is taken from the input channel in the hardware view, and the type
                // name is added after a dot, for example "Rack.Slot.Channel" becomes
                // "Rack.Slot.Channel." followed by the type name.
                var hierarchy = InputChannel.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _, false, null, null);
                return $"{hierarchy}.{this.TypeName}";
            }
        }

        /// <summary>
        /// Has the same effect as the base rule only when the parent is an XmxInputChannel, since
        /// it reads the cast parent.
        /// </summary>
        public override bool IsActive => InputChannel.IsActive;

        public override IDevice Device
        {
            get { return InputChannel.Device; }
        }

        public XmxSensorNokCheckBooleanEntity()
        {
        }

        /// <summary>
        /// Called by the factory lambda below with an id that already exists.
        /// </summary>
        internal XmxSensorNokCheckBooleanEntity(Guid id) : base(id)
        {
        }

        static XmxSensorNokCheckBooleanEntity()
        {
            // Adds no properties, so only the inherited ones are persisted for this entity.
            PersistanceDefinition = new PersistedElementDefinition<XmxSensorNokCheckBooleanEntity>(typeof(XmxSensorNokCheckBooleanEntity).Name,
                new IPropertyDefinition<XmxAlarmBooleanEntity>[]
                {
                }, id => new XmxSensorNokCheckBooleanEntity(id), XmxBooleanEntity.PersistanceDefinition);
        }
    }
}
