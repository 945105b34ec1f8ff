/*
 * Base for Profinet register mapping adapters that belong to one slot. Each constructor keeps the
 * slot adapter and hands the slot's Profinet server to the fieldbus base class, optionally
 * together with an existing register. The slot stays reachable through Slot, and
 * ConfigurationObject exposes the inherited Configuration as a plain object.
 */
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public abstract class ProfinetMappingAdapter : FieldbusMappingAdapter, IProfinetMappingAdapter
    {
        private readonly IProfinetSlotAdapter m_slotAdapter;
        public IProfinetSlotAdapter Slot
        {
            get
            {
                return m_slotAdapter;
            }
        }

        /// <summary>
        /// Gets a reference to the underlying configuration object.
        /// </summary>
        /// <value>
        /// The configuration object.
        /// </value>
        public object ConfigurationObject
        {
            get
            {
                return Configuration;
            }
        }

        /// <summary>
        /// slotAdapter.ProfinetServer is read in the base call before the body runs, so a null slot
        /// adapter throws a NullReferenceException here instead of being stored.
        /// </summary>
        protected ProfinetMappingAdapter(IProfinetSlotAdapter slotAdapter) : base(slotAdapter.ProfinetServer)
        {
            this.m_slotAdapter = slotAdapter;
        }

        protected ProfinetMappingAdapter(IProfinetSlotAdapter slotAdapter, ProfinetFieldbusRegister register) : base(slotAdapter.ProfinetServer, register)
        {
            this.m_slotAdapter = slotAdapter;
        }

    }
}
