/*
 * Adapts a float-valued Profibus register bound to a scalar component, and supplies its factory.
 * Setting the mappable item stores the component in the register. When that component is a
 * different object, the setter also copies the component's full display bounds into the register's
 * engineering range. ConfigurationNodeName, RectifierName, PreferredRectifier and PhysicalQuantity
 * are all derived from the component, and each falls back to empty, NotApplicable or null when no
 * component is set. The factory relies on the base type checks for
 * DmsScalarComponentCommunicationInterfaceMappableItem and
 * ProfibusScalarComponentFieldbusRegister.
 */
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public sealed class ProfibusScalarComponentMappingAdapter : ProfibusFloatValueMappingAdapter
    {
        #region Private Properties

        /// <summary>
        /// An as-cast view of Configuration; the constructors ensure it is this register type
        /// before the setter uses it.
        /// </summary>
        private ProfibusScalarComponentFieldbusRegister Register => Configuration as ProfibusScalarComponentFieldbusRegister;
        #endregion

        #region Public Properties

        public override ICommunicationInterfaceMappableItem CommunicationInterfaceMappableItem
        {
            get => base.CommunicationInterfaceMappableItem;
            set
            {
                var scalarMappableItem = value as DmsScalarComponentCommunicationInterfaceMappableItem;
                // Any other item type, or null, throws ArgumentException.
                if (scalarMappableItem == null)
                {
                    throw new System.ArgumentException(nameof(value));
                }

                base.CommunicationInterfaceMappableItem = value;
                // Assigning the same component instance again keeps any engineering range already
                // in the register. Only a different instance resets the range. When a register is
                // loaded, its own component is passed back in, so the stored Min/Max values
                // survive.
                if (!ReferenceEquals(Register.ScalarComponent, scalarMappableItem.ScalarComponent))
                {
                    Register.ScalarComponent = scalarMappableItem.ScalarComponent;
                    // The null-conditional means a missing display bound stores null rather than
                    // throwing.
                    Register.MaxEngValue =
                        scalarMappableItem.ScalarComponent.MaxFullDisplayValue?.Value;
                    Register.MinEngValue =
                        scalarMappableItem.ScalarComponent.MinFullDisplayValue?.Value;
                }
            }
        }

        /// <summary>
        /// Gets the configuration channel object
        /// </summary>
        public IDmsScalarComponent ScalarComponent => Register.ScalarComponent;

        public override string ConfigurationNodeName
        {
            get
            {
                var nodeName = string.Empty;
                if (ScalarComponent != null)
                {
                    // The path comes from the component's DataEntity, not from the component
                    // itself. The component's name is then appended: for example, a path "A\B" and
                    // a name "C" give "A\B\C".
                    var parents = ScalarComponent.DataEntity.GetStringHierarchy(
                       View,
                       @"\",
                       true,
                       false,
                       false,
                       node => node.Type.Equals(DmsConfigurationNodeTypeProvider.DmsMeasurementBlock),
                       false,
                       out _,
                       null,
                       ConfigurationView.Hardware);

                    nodeName = parents + @"\" + ScalarComponent.Name;
                }
                return nodeName;
            }
        }
        /// <summary>
        /// Null while no component is assigned.
        /// </summary>
        public override Rectifier PreferredRectifier => ScalarComponent?.PreferredRectifier;
        public override string RectifierName
        {
            get
            {
                // Both a chosen rectifier and a component are needed; otherwise the text is
                // NotApplicable.
                if (Rectifier == null || ScalarComponent == null)
                {
                    return global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;
                }
                // When the chosen rectifier is the component's preferred one, the name gets the
                // DefaultString label in square brackets, for example "Name [" + DefaultString +
                // "]".
                if (Rectifier == ScalarComponent.PreferredRectifier)
                {
                    return
                        ScalarComponent.PreferredRectifier.Name + @" [" + global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DefaultString + @"]";
                }
                return Rectifier.Name;
            }
        }
        /// <summary>
        /// Taken from the component, so it is null until one is set.
        /// </summary>
        public override PhysicalQuantity PhysicalQuantity => ScalarComponent?.PhysicalQuantity;

        #endregion
        #region Internal Constructors
        internal ProfibusScalarComponentMappingAdapter(IProfibusSlotAdapter server,
            ICommunicationInterfaceMappableItem mappableItem) : base(server)
        {
            // The empty register must be in place before the setter runs, because the setter
            // writes the component and range into it. A null item throws ArgumentNullException
            // first.
            Configuration = new ProfibusScalarComponentFieldbusRegister();
            CommunicationInterfaceMappableItem = mappableItem ?? throw new System.ArgumentNullException(nameof(mappableItem));
        }

        internal ProfibusScalarComponentMappingAdapter(IProfibusSlotAdapter slot, ProfibusScalarComponentFieldbusRegister register) : base(slot, register)
        {
            // Wraps the loaded register's own component. The reference check in the setter then
            // leaves the stored engineering range unchanged.
            CommunicationInterfaceMappableItem =
                new DmsScalarComponentCommunicationInterfaceMappableItem(register.ScalarComponent);
        }
        #endregion

    }

    public class ProfibusScalarComponentMappingAdapterFactory : ProfibusMappingAdapterFactory<DmsScalarComponentCommunicationInterfaceMappableItem, ProfibusScalarComponentFieldbusRegister>
    {
        public override IProfibusMappingAdapter CreateAdapter(IProfibusSlotAdapter server, ICommunicationInterfaceMappableItem item)
        {
            if (CanUse(item))
            {
                return new ProfibusScalarComponentMappingAdapter(server, item);
            }
            // Items that fail CanUse throw NotSupportedException instead of returning null.
            throw new System.NotSupportedException();
        }

        public override IProfibusMappingAdapter CreateAdapter(IProfibusSlotAdapter server, ProfibusFieldbusRegister register)
        {
            if (CanUse(register))
            {
                // CanUse has already confirmed the register type, so this cast gives a non-null
                // register.
                return new ProfibusScalarComponentMappingAdapter(server, register as ProfibusScalarComponentFieldbusRegister);
            }
            throw new System.NotSupportedException();
        }
    }

}
