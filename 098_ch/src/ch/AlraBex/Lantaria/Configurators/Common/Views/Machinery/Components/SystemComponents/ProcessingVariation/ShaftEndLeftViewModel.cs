/*
 * Gives a shaft-end component view model a fixed size and fixes the layout constants its view
 * uses. The base receives WIDTH and HEIGHT, so every instance has the same 36 by 30 footprint.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.SystemComponents.ProcessingVariation
{
  public class ShaftEndLeftViewModel : MachineComponentViewModel
  {
    public const double COMPONENT_WIDTH = 12;
    public const double SENSORS_WIDTH = 24;
    /// <summary>
    /// Equals COMPONENT_WIDTH plus SENSORS_WIDTH, 12 + 24 = 36; CONNECTION_HEIGHT of 15 is half of
    /// HEIGHT.
    /// </summary>
    public const double WIDTH = 36;
    public const double HEIGHT = 30;
    public const double CONNECTION_HEIGHT = 15;

    public ShaftEndLeftViewModel(
      DescribedMachineComponent machineComponent,
      ConnectionDescriptorMappings connectionDescriptorMappings)
      : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
    {
    }
  }
}
