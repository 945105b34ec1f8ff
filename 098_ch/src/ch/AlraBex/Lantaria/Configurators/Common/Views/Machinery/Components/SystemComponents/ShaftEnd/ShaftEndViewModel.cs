/*
 * Gives a shaft-end component view model a fixed size of 12 by 20, passed to the base for every
 * instance. CONNECTION_HEIGHT is 10, half of HEIGHT.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.SystemComponents.ShaftEnd
{
  public class ShaftEndViewModel : MachineComponentViewModel
  {
    public const double WIDTH = 12;
    public const double HEIGHT = 20;
    public const double CONNECTION_HEIGHT = 10;

    public ShaftEndViewModel(
      DescribedMachineComponent machineComponent,
      ConnectionDescriptorMappings connectionDescriptorMappings)
      : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
    {
    }
  }
}
