/*
 * Wraps one Profinet port configuration for editing and keeps a bindable list of slot adapters in
 * step with the port's own slot list. The constructor builds one adapter per stored slot, in
 * stored order. CreateSlot and RemoveSlot change both lists together, and ClearSlots removes every
 * slot not marked system-defined. Name, phase rectifier and default units read or write the port
 * directly, while FieldbusAddressBaseType is held only on this adapter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;


namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public class ProfinetServerAdapter : IProfinetServerAdapter
    {

        #region Fields

        private readonly DmsXmsiProfinetPort _configuration;
        /// <summary>
        /// Mirrors _configuration.Slots. Changes made directly to this list are not copied to the
        /// port, so adding and removing go through CreateSlot and RemoveSlot.
        /// </summary>
        private readonly BindingList<IProfinetSlotAdapter> _slots = new BindingList<IProfinetSlotAdapter>();

        #endregion


        #region Properties / Indexers

        public string Name { get { return _configuration.Name; } }
        
        /// <inheritdoc/>
        public Rectifier PhaseRectifier
        {
            get { return _configuration.DefaultPhaseRectifier; }
            set { _configuration.DefaultPhaseRectifier = value; }
        }

        public BindingList<IProfinetSlotAdapter> Slots
        {
            get { return _slots; }
        }

        public HashSet<UnitPreference> DefaultUnits
        {
            get { return _configuration.DefaultUnits; }
        }

        public DmsXmsiProfinetPort Configuration
        {
            get { return _configuration; }
        }

        /// <summary>
        /// Plain auto-property, not stored in the port configuration.
        /// </summary>
        public AddressBaseType FieldbusAddressBaseType { get; set; }
        #endregion


        #region Constructors

        public ProfinetServerAdapter(DmsXmsiProfinetPort configuration)
        {
            this._configuration = configuration;
            this.PopulateSlots();
        }

        #endregion


        #region IProfinetServerAdapter Members
        
        /// <summary>
        /// Every new slot starts as an output slot. On a port without slots, DefaultIfEmpty(0)
        /// makes the first number 1.
        /// </summary>
        public IProfinetSlotAdapter CreateSlot()
        {
            // Numbers follow the highest existing number, e.g. slots 1 to 3 give slot 4.
            var slot = new DmsXmsiProfinetSlot {
                                                                                 SlotNumber = _configuration.Slots.Select(x => x.SlotNumber).DefaultIfEmpty(0).Max()+1,
                                                                                 SlotType = XmsiProfinetSlotType.Output
                                                                             };
            // Adds the slot to the port first, then wraps and lists it, so both lists gain the
            // same slot.
            _configuration.Slots.Add(slot);
            var result = new ProfinetSlotAdapter(this, slot);
            _slots.Add(result);
            return result;
        }


        public void RemoveSlot(IProfinetSlotAdapter slotAdapter)
        {
            // The bound entry is removed before the lookup. The cast throws InvalidCastException
            // for adapters of another class, and First throws InvalidOperationException when no
            // port slot has the same Id.
            this._slots.Remove(slotAdapter);
            var toRemove = _configuration.Slots.First(x =>
                x.Id.Equals(((ProfinetSlotAdapter)slotAdapter).Configuration.Id));
            _configuration.Slots.Remove(toRemove);
        }
        
        public void ClearSlots()
        {
            // ToList snapshots the non-system slots first, because RemoveSlot changes _slots and
            // enumerating it during removal would throw. System-defined slots are kept.
            foreach (var slotAdapter in _slots.Where(slot=>!slot.IsSystemDefined).ToList())
            {
                this.RemoveSlot(slotAdapter);
            }
        }

        #endregion


        #region Private methods

        /// <summary>
        /// Populates the <see cref="Slots"/> list based on the <see cref="Configuration"/>
        /// </summary>
        private void PopulateSlots()
        {
            // Adapters are added in the port's slot order, so both lists share positions.
            foreach (var slot in this._configuration.Slots)
            {
                this._slots.Add(new ProfinetSlotAdapter(this, slot));
            }

        }

        #endregion

    }
}
