/*
 * A configuration node that owns slot collections and lets a slot element be added to a given slot
 * or removed again.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware
{
   public interface IConfigurationNodeWithSlots : IConfigurationNode, ISlotCollectionsOwner
   {
      void AddSlotElement( ISlot slot, IConfigurationNodeSlotElement slotElement );

      void RemoveSlotElement( IConfigurationNodeSlotElement slotElement );
   }
}
