/*
 * A relay placed as a slot element, with a read-only id and a settable normal mode and latching
 * flag.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Relays;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware
{
   public interface IRelay:IConfigurationNodeSlotElement
   {
      int RelayId { get; }
      RelayNormalMode RelayNormalMode { get; set; }
      bool Latched { get; set; }
   }
}
