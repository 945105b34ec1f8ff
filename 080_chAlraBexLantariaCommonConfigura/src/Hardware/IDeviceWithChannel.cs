/*
 * Exposes a device's single-channel slots and lets callers enumerate its channels of a given type
 * or clear one channel.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware
{
   public interface IDeviceWithChannel
   {
      IEnumerable<ISlot> SingleChannelsSlots { get; }

      IEnumerable<T> GetChannels<T>() where T: IChannel;

      void ClearChannel<T>( T channel ) where T: IChannel;
   }
}
