/*
 * An input channel that also holds a settable reference to another input channel.
 */
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;

namespace ch.AlraBex.Lantaria.Common.Configuration.InputChannels
{
   public interface IInputChannelReference: IInputChannel
   {
      IInputChannel InputChannel { get; set; }
   }
}
