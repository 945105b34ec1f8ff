/*
 * Adapts an integer-constant Profibus register for the configurator and supplies the factory that
 * chooses and builds that adapter. The adapter keeps a ProfibusIntegerConstantFieldbusRegister as
 * its Configuration. Setting the mappable item writes the item's constant into that register, and
 * Constant and ConfigurationNodeName read it back. Unit, rectifier and physical quantity are
 * fixed: the quantity is looked up by the system name "Basic.Integer", and the unit and rectifier
 * setters throw. The factory accepts constant mappable items that hold an integer constant, and
 * registers of the integer-constant register type.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public sealed class ProfibusIntegerConstantMappingAdapter : ProfibusIntegerValueMappingAdapter
    {
        #region Private Properties

        /// <summary>
        /// Typed view of Configuration through an as-cast, so it is null when Configuration holds
        /// another type. Both constructors make sure the right register type is in place before any
        /// member reads it.
        /// </summary>
        private ProfibusIntegerConstantFieldbusRegister Register => Configuration as ProfibusIntegerConstantFieldbusRegister;

        #endregion

        #region Public Properties

        /// <summary>
        /// Reads straight from the register, so it shows whatever constant the setter or a loaded
        /// register stored.
        /// </summary>
        public DmsXmsiIntegerConstant Constant => Register.Constant;

        public override string ConfigurationNodeName
        {
            get
            {
                var nodeName = string.Empty;
                if (Constant != null)
                {
                    // Builds a backslash-separated path from the constant's hierarchy in the
                    // current View, using the measurement-block node-type predicate and the
                    // Hardware view. Unlike the scalar adapter, no item name is appended to this
                    // path.
                    var parents = Constant.GetStringHierarchy(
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

                    nodeName = parents;
                }
                // Returns an empty string, not null, while no constant is assigned.
                return nodeName;
            }
        }

        public override ICommunicationInterfaceMappableItem CommunicationInterfaceMappableItem
        {
            get => base.CommunicationInterfaceMappableItem;
            set
            {
                var mappableItem = value as DmsXmsiIntegerConstantCommunicationInterfaceMappableItem;
                // Only the integer-constant item type is accepted; any other type, including null,
                // throws ArgumentException.
                if (mappableItem == null)
                {
                    throw new System.ArgumentException(nameof(value));
                }

                // The base value is stored first, then the constant is copied into the register.
                // Because XmsiConstant is cast with as, a constant of another type would store
                // null.
                base.CommunicationInterfaceMappableItem = value;
                Register.Constant = mappableItem.XmsiConstant as DmsXmsiIntegerConstant;
            }
        }

        public override Unit Unit { get => PhysicalQuantity.ReferenceUnit; set => throw new System.NotSupportedException(); }

        public override Rectifier Rectifier { get => null; set => throw new System.NotSupportedException(); }

        public override string RectifierName => global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;

        /// <summary>
        /// Looked up again on every access; this yields null if no quantity has the system name
        /// "Basic.Integer".
        /// </summary>
        public override PhysicalQuantity PhysicalQuantity => PhysicalQuantity.AllPhysicalQuantities.FirstOrDefault(x => x.SystemName == "Basic.Integer");

        #endregion

        #region Internal Constructors

        internal ProfibusIntegerConstantMappingAdapter(IProfibusSlotAdapter server,
            ICommunicationInterfaceMappableItem mappableItem) : base(server)
        {
            // The empty register must exist before the setter below runs, because the setter
            // writes the constant into Register. A null item throws ArgumentNullException before
            // the setter is reached.
            Configuration = new ProfibusIntegerConstantFieldbusRegister();
            CommunicationInterfaceMappableItem = mappableItem ?? throw new System.ArgumentNullException(nameof(mappableItem));
        }

        internal ProfibusIntegerConstantMappingAdapter(IProfibusSlotAdapter server, ProfibusIntegerConstantFieldbusRegister register) : base(server, register)
        {
            // Rebuilds a mappable item around the loaded register's constant, so the setter writes
            // that same constant back into the register.
            CommunicationInterfaceMappableItem =
                new DmsXmsiIntegerConstantCommunicationInterfaceMappableItem(register.Constant);
        }

        #endregion

    }

    /// <summary>
    /// The generic item type is the general constant item, so the base CanUse would accept any
    /// constant; the override below narrows it to integer constants.
    /// </summary>
    public class ProfibusIntegerConstantMappingAdapterFactory : ProfibusMappingAdapterFactory<DmsXmsiConstantCommunicationInterfaceMappableItem, ProfibusIntegerConstantFieldbusRegister>
    {
        #region Public Methods and Operators

        public override bool CanUse(ICommunicationInterfaceMappableItem item)
        {
            // An item that passes this check but is not a
            // DmsXmsiIntegerConstantCommunicationInterfaceMappableItem is still rejected by the
            // adapter setter with ArgumentException.
            return item is DmsXmsiConstantCommunicationInterfaceMappableItem mappableItem && mappableItem.XmsiConstant is DmsXmsiIntegerConstant;
        }

        public override IProfibusMappingAdapter CreateAdapter(IProfibusSlotAdapter server, ICommunicationInterfaceMappableItem item)
        {
            if (CanUse(item))
            {
                // A failed CanUse check throws NotSupportedException instead of returning null.
                return new ProfibusIntegerConstantMappingAdapter(server, item);
            }
            throw new System.NotSupportedException();
        }

        public override IProfibusMappingAdapter CreateAdapter(IProfibusSlotAdapter server, ProfibusFieldbusRegister register)
        {
            if (CanUse(register))
            {
                // The base CanUse(register) has already confirmed the register type, so the
                // as-cast here cannot yield null.
                return new ProfibusIntegerConstantMappingAdapter(server, register as ProfibusIntegerConstantFieldbusRegister);
            }
            throw new System.NotSupportedException();
        }
        #endregion
    }

}
