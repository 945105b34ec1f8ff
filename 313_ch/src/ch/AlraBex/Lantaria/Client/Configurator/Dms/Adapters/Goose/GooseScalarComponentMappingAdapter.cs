/*
 * Adapts a GooseScalarComponentRegister, held as the base class's Configuration, so that a GOOSE
 * interface can map one DMS scalar component. Both constructors end by setting
 * CommunicationInterfaceMappableItem. That setter keeps the item and the register's
 * ScalarComponent pointing at the same component. The node path, the rectifier label and the
 * physical quantity are derived from that component. Dead band and timestamp settings read and
 * write the register directly.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters.Goose;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Goose.Registers;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters.Goose
{
    public sealed class GooseScalarComponentMappingAdapter : GooseFloatValueMappingAdapter, IGooseInterfaceScalarMappingAdapter
    {
        /// <summary>
        /// Yields null if Configuration is not a GooseScalarComponentRegister.
        /// </summary>
        private GooseScalarComponentRegister Register => Configuration as GooseScalarComponentRegister;

        public IDmsScalarComponent ScalarComponent => Register.ScalarComponent;

        public override ICommunicationInterfaceMappableItem CommunicationInterfaceMappableItem
        {
            get => base.CommunicationInterfaceMappableItem;
            set
            {
                // Any other item type, and null, is rejected before the base stores the item, so
                // the register only ever receives a component from a scalar-component item.
                if (!(value is DmsScalarComponentCommunicationInterfaceMappableItem item))
                    throw new ArgumentException(@"The ICommunicationInterfaceMappableItem should be of the type 'DmsScalarComponentCommunicationInterfaceMappableItem'.");

                base.CommunicationInterfaceMappableItem = value;

                // The component is written only when it differs by reference, so assigning an item
                // for the same component leaves the register untouched.
                if (!ReferenceEquals(Register.ScalarComponent, item.ScalarComponent))
                {
                    Register.ScalarComponent = item.ScalarComponent;
                }
            }
        }

        public override string ConfigurationNodeName
        {
            get
            {
                // The name stays empty when no component is mapped.
                var name = string.Empty;
                if (ScalarComponent != null)
                {
                    // Builds the slash-separated hierarchy of the component's data entity in the
                    // hardware view, passing a predicate that matches measurement block nodes,
                    // then appends a slash and the component name. For example, a hierarchy "A/B"
                    // and a name "C" give "A/B/C".
                    name = ScalarComponent.DataEntity.GetStringHierarchy(View, @"/",
                        true, false, false, (node) => node.Type.Equals(DmsConfigurationNodeTypeProvider.DmsMeasurementBlock), false, out _, null, ConfigurationView.Hardware) + @"/" + ScalarComponent.Name;
                }
                return name;
            }
        }

        public override string RectifierName
        {
            get
            {
                if (Rectifier != null && ScalarComponent != null)
                {
                    // When the selected rectifier is the component's preferred one, the label is
                    // that rectifier's name, a space, the default-string resource and "(OFF)". Any
                    // other rectifier shows just its name.
                    return Rectifier == ScalarComponent.PreferredRectifier
                        ? ScalarComponent.PreferredRectifier.Name + @" " + global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DefaultString + @"(OFF)"
                        : Rectifier.Name;
                }
                // This is returned when either the rectifier or the component is missing.
                return global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;
            }
        }

        public override PhysicalQuantity PhysicalQuantity
        {
            // Null when no component is set.
            get => ScalarComponent?.PhysicalQuantity;
        }

        public PhysicalValue DeadBandValue
        {
            get => Register.DeadBandValue;
            set => Register.DeadBandValue = value;
        }

        public override bool DefaultDeadBand
        {
            get => Register.DefaultDeadBand;
            set => Register.DefaultDeadBand = value;
        }

        public override bool IsTimeStampEnable
        {
            get => Register.IsTimeStampEnable;
            set => Register.IsTimeStampEnable = value;
        }

        public GooseScalarComponentMappingAdapter(
            IGooseInterfaceAdapter gooseInterface,
            ICommunicationInterfaceMappableItem mappableItem)
            : base(gooseInterface)
        {
            // A null item is rejected here; a non-null item of the wrong type is rejected by the
            // property setter.
            if (mappableItem == null) throw new ArgumentNullException(@"The mappableItem is not allowed to be null.");

            // A fresh register must exist before the setter below runs, because the setter reads
            // and writes Register.ScalarComponent.
            Configuration = new GooseScalarComponentRegister();

            CommunicationInterfaceMappableItem = mappableItem;
        }

        public GooseScalarComponentMappingAdapter(
            IGooseInterfaceAdapter gooseInterface,
            GooseScalarComponentRegister register)
            : base(gooseInterface, register)
        {
            // The item is built from the register's own component, so item and register refer to
            // the same component from the start.
            CommunicationInterfaceMappableItem = new DmsScalarComponentCommunicationInterfaceMappableItem(register.ScalarComponent);
        }
    }
}
