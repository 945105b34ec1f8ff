/*
 * Maps one scalar component of the measurement configuration onto a Profinet float register in a
 * slot. The typed Register view casts the inherited Configuration, so Configuration must exist
 * before the mappable item is assigned. The item constructor does it in that order. Assigning an
 * item copies its scalar component into the register, and on a change it resets the engineering
 * range to the component's full display range. Node name, rectifier text, preferred rectifier and
 * physical quantity all derive from that component. They fall back to empty, null or the
 * not-applicable text when no component is mapped.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public sealed class ProfinetScalarComponentMappingAdapter : ProfinetFloatValueMappingAdapter
    {
        /// <summary>
        /// Strongly typed version of property <see cref="CommunicationInterfaceMappingAdapter.Configuration"/>.
        /// </summary>
        private ProfinetScalarComponentFieldbusRegister Register
        {
            // Because of the as cast, this yields null rather than throwing when Configuration
            // holds another register type.
            get { return Configuration as ProfinetScalarComponentFieldbusRegister; }
        }

        public override ICommunicationInterfaceMappableItem CommunicationInterfaceMappableItem
        {
            get
            {
                return base.CommunicationInterfaceMappableItem;
            }
            set
            {
                // Only DmsScalarComponentCommunicationInterfaceMappableItem is accepted. Null or
                // any other item fails the cast and raises ArgumentException before the base value
                // is touched.
                var scalarComponentValueMappableItem = value as DmsScalarComponentCommunicationInterfaceMappableItem;
                if (scalarComponentValueMappableItem == null)
                    throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.MappableNotOfType);

                base.CommunicationInterfaceMappableItem = value;
                // The range is reset only when the component actually changes. Re-assigning the
                // same component keeps any min and max engineering values edited since.
                if (Register.ScalarComponent != scalarComponentValueMappableItem.ScalarComponent)
                {
                    Register.ScalarComponent = scalarComponentValueMappableItem.ScalarComponent;

                    // By default use the measurement range for min and max eng values.
                    Register.MaxEngValue = scalarComponentValueMappableItem.ScalarComponent.MaxFullDisplayValue?.Value;
                    // As with the maximum, a component without a minimum full display value leaves
                    // MinEngValue null instead of throwing.
                    Register.MinEngValue = scalarComponentValueMappableItem.ScalarComponent.MinFullDisplayValue?.Value;
                }
            }
        }

        /// <summary>
        /// Gets the mapped scalar component.
        /// </summary>
        public IDmsScalarComponent ScalarComponent
        {
            get
            {
                return Register.ScalarComponent;
            }
        }

        public override string ConfigurationNodeName
        {
            get
            {
                // Stays empty when no component is mapped.
                var scalarComponentName = string.Empty;

                if (ScalarComponent != null)
                {
                    // Takes the hierarchy text of the component's data entity in the hardware
                    // view, computed with its nearest DmsMeasurementBlock ancestor, then appends
                    // the component name. For example, hierarchy "Rack1/Card2" and name "U1" give
                    // "Rack1/Card2" + PathSeparator + "U1".
                    scalarComponentName = ScalarComponent.DataEntity.GetStringHierarchy(View, Constants.PathSeparator, false, false, false, null, false, out _, ScalarComponent.DataEntity.FindClosestParentOfType<DmsMeasurementBlock>(View), ConfigurationView.Hardware);

                    scalarComponentName += Constants.PathSeparator + ScalarComponent.Name;
                }

                return scalarComponentName;
            }
        }

        public override Rectifier PreferredRectifier
        {
            get { return ScalarComponent?.PreferredRectifier; }
        }

        public override string RectifierName
        {
            get
            {
                // Gives the not-applicable text unless both a rectifier is chosen and a component
                // is mapped. When the chosen rectifier is the component's preferred one, its name
                // is followed by the DefaultString resource in angle brackets.
                if (Rectifier != null && ScalarComponent != null)
                {
                    if (Rectifier == ScalarComponent.PreferredRectifier)
                        return ScalarComponent.PreferredRectifier.Name + @" <" + global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DefaultString + @">";

                    return Rectifier.Name;
                }

                return global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;
            }
        }

        public override PhysicalQuantity PhysicalQuantity => ScalarComponent?.PhysicalQuantity;

        internal ProfinetScalarComponentMappingAdapter(IProfinetSlotAdapter server,
            ICommunicationInterfaceMappableItem mappableItem) : base(server)
        {
            // A fresh register is attached first because the item setter writes through Register;
            // with the lines swapped, Register would not hold this register type when the setter
            // runs.
            Configuration = new ProfinetScalarComponentFieldbusRegister();
            CommunicationInterfaceMappableItem = mappableItem ??
                                                 throw new ArgumentNullException(nameof(mappableItem));
        }

        internal ProfinetScalarComponentMappingAdapter(IProfinetSlotAdapter slot,
            ProfinetScalarComponentFieldbusRegister register) : base(slot, register)
        {
            // Rebuilds the item from the stored register's own component. Since that component
            // equals what the register already holds, the setter keeps the stored min and max
            // engineering values.
            CommunicationInterfaceMappableItem =
                new DmsScalarComponentCommunicationInterfaceMappableItem(register.ScalarComponent);
        }

    }
}
