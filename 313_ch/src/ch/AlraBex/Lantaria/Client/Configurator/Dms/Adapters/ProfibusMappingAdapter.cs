/*
 * Gives every Profibus mapping adapter the slot that holds it, and provides a generic base for
 * factories that choose adapters by type. Both constructors hand the slot's ProfibusServer to
 * FieldbusMappingAdapter, one of them together with an already loaded register, and then keep the
 * slot. Factories check mappable items against TMappableItem and registers against TRegister.
 * Concrete factories implement two CreateAdapter overloads: one for a new mapping built from an
 * item, one for a stored register.
 */
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public abstract class ProfibusMappingAdapter : FieldbusMappingAdapter, IProfibusMappingAdapter
    {
        #region Private Fields

        /// <summary>
        /// Assigned once in a constructor and never replaced.
        /// </summary>
        private readonly IProfibusSlotAdapter m_slotAdapter;

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the slot containing this item
        /// </summary>
        public IProfibusSlotAdapter Slot => m_slotAdapter;

        /// <summary>
        /// Gets the configuration object
        /// </summary>
        public object ConfigurationObject => Configuration;
        #endregion

        #region Protected Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfibusMappingAdapter"/> class.
        /// </summary>
        /// <param name="slotAdapter">The slot adapter.</param>
        protected ProfibusMappingAdapter(IProfibusSlotAdapter slotAdapter) : base(slotAdapter.ProfibusServer)
        {
            // slotAdapter is already dereferenced in the base call, so a null slot fails there,
            // before this assignment runs.
            this.m_slotAdapter = slotAdapter;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfibusMappingAdapter" /> class.
        /// </summary>
        /// <param name="slotAdapter">The slot adapter.</param>
        /// <param name="register">The register.</param>
        protected ProfibusMappingAdapter(IProfibusSlotAdapter slotAdapter, ProfibusFieldbusRegister register) : base(slotAdapter.ProfibusServer, register)
        {
            this.m_slotAdapter = slotAdapter;
        }
        #endregion

    }

    public abstract class ProfibusMappingAdapterFactory<TMappableItem, TRegister> : IProfibusMappingAdapterFactory
        where TMappableItem : ICommunicationInterfaceMappableItem
        where TRegister : ProfibusFieldbusRegister
    {
        #region Public Methods and Operators

        public abstract IProfibusMappingAdapter CreateAdapter(IProfibusSlotAdapter server,
            ICommunicationInterfaceMappableItem item);

        public abstract IProfibusMappingAdapter CreateAdapter(IProfibusSlotAdapter server,
            ProfibusFieldbusRegister register);

        /// <summary>
        /// Virtual so that a subclass can narrow the check further, as the integer-constant factory
        /// does. The is-test returns false for null.
        /// </summary>
        public virtual bool CanUse(ICommunicationInterfaceMappableItem item)
        {
            return item is TMappableItem;
        }
        /// <summary>
        /// Not virtual, so the register check is always the plain TRegister type test.
        /// </summary>
        public bool CanUse(ProfibusFieldbusRegister register)
        {
            return register is TRegister;
        }
        #endregion
    }
}
