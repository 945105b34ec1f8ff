/*
 * A system holding devices in numbered slots: callers look up a slot or device by slot number, add
 * or remove devices, and can subscribe to DevicesSlotsChanged for changes to the device slots.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware
{
   public interface ISystemWithSlots:ISlotCollectionsOwner, ISystem
   {
      event EventHandler DevicesSlotsChanged;
      IEnumerable<ISlot> DevicesSlots { get; }
      int NumberOfAvailableFrontSlots { get; }

      ISlot GetSlot( int slotNumber );

      IDevice GetDevice( int slotNumber );
      bool AddDevice( int slotNumber, IDevice device );
      bool RemoveDevice( IDevice device );
   }
}
