/*
 * Anything whose high-pass analog filter value can be both read and set.
 */
using ch.AlraBex.Lantaria.Common;

namespace ch.AlraBex.Lantaria.Common.Configuration.InputChannels
{
   public interface IHighPassAnalogFilterOwner
   {
      PhysicalValue HighPassAnalogFilter { get; set; }   
   }
}
