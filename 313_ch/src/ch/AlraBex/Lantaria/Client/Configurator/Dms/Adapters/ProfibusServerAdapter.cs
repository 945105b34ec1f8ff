/*
 * Wraps a Profibus port configuration, exposing its settings and keeping a BindingList of slot
 * adapters in step with the port's Slots collection. The constructor creates an interface adapter
 * over the same port and wraps every slot already present. CreateSlot, RemoveSlot and ClearSlots
 * change both the list and the configuration, so the two stay parallel. FieldbusAddressBaseType is
 * held only on this adapter, not in the port.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface;
using Resources = ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources;


namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    /// <summary>
    /// Manages the <see cref="IProfibusServerAdapter"/> interface.
    /// </summary>
    public class ProfibusServerAdapter : IProfibusServerAdapter
    {
        #region Private Properties

        /// <summary>
        /// BindingList raises list-change events, so bound views see slots being added and removed.
        /// </summary>
        private readonly System.ComponentModel.BindingList<IProfibusSlotAdapter> m_slots =
           new System.ComponentModel.BindingList<IProfibusSlotAdapter>();
        private readonly DmsXmsiProfibusPort m_configuration;
        private readonly IProfibusInterfaceAdapter m_interface;

        #endregion

        #region Public Properties

        public string Name => m_configuration.Name;

        public Rectifier PhaseRectifier
        {
            get => m_configuration.DefaultPhaseRectifier;
            set => m_configuration.DefaultPhaseRectifier = value;
        }

        public System.ComponentModel.BindingList<IProfibusSlotAdapter> Slots => m_slots;

        public HashSet<UnitPreference> DefaultUnits => m_configuration.DefaultUnits;

        public DmsXmsiProfibusPort Configuration => m_configuration;

        public IProfibusInterfaceAdapter Interface => m_interface;

        public AddressBaseType FieldbusAddressBaseType { get; set; }

        #endregion

        public ProfibusServerAdapter(DmsXmsiProfibusPort configuration)
        {
            m_configuration = configuration;
            m_interface = new ProfibusInterfaceAdapter(m_configuration);
            PopulateSlots();
        }

        #region Public Methods
        /// <summary>
        /// The new slot number is one past the highest existing slot number.
        /// </summary>
        public IProfibusSlotAdapter CreateSlot()
        {
            // The new number is one past the highest existing one: no slots gives 1, and slots 1,
            // 2 and 5 give 6. Gaps left by removed slots are not reused.
            var slot = new DmsXmsiProfibusSlot
            {
                SlotNumber = m_configuration.Slots.Select(x => x.SlotNumber).DefaultIfEmpty(0).Max() + 1
            };

           m_configuration.Slots.Add(slot);
            
            var slotAdapter = new ProfibusSlotAdapter(this, slot);
            // The adapter is added before the address is computed, so the count in
            // GetDefaultDestinationAddress already includes the new slot.
            m_slots.Add(slotAdapter);
            slotAdapter.DestinationAddress = GetDefaultDestinationAddress();
            return slotAdapter;
        }

        public void RemoveSlot(IProfibusSlotAdapter slotAdapter)
        {
            m_slots.Remove(slotAdapter);
            // Matches by configuration Id. First throws if no slot matches, and the cast throws
            // for other IProfibusSlotAdapter implementations. m_slots has already been changed by
            // then.
            var slotToDelete = m_configuration.Slots.First(x => x.Id.Equals(((ProfibusSlotAdapter)slotAdapter).Configuration.Id));
            m_configuration.Slots.Remove(slotToDelete);
        }


        /// <summary>
        /// Clears all slots attached to this server.
        /// </summary>
        public void ClearSlots()
        {
            m_slots.Clear();
            m_configuration.Slots.Clear();
        }

        #endregion
        /// <summary>
        /// Runs only from the constructor and wraps slots in configuration order.
        /// </summary>
        private void PopulateSlots()
        {
            foreach (DmsXmsiProfibusSlot slot in m_configuration.Slots)
            {
                m_slots.Add(new ProfibusSlotAdapter(this, slot));
            }
        }

        private ushort GetDefaultDestinationAddress()
        {
            // PortId is zero-based, hence the +1. Port 0 with one slot gives 20; port 1 with three
            // slots gives 2*3*20 = 120. In an unchecked context, values above 65535 wrap when cast
            // to ushort.
            return (ushort) ((m_interface.PortId  + 1) * m_slots.Count * 20);
        }
    }
}
