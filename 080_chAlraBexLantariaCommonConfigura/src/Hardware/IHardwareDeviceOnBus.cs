/*
 * A configuration node that reports its system bus usage as a SystemUsage value.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware
{
   public interface IHardwareDeviceOnBus: IConfigurationNode
   {
      SystemUsage SystemBusUsage { get; }
   }
}
