/*
 * Marks a configuration node that exposes a machine states container.
 */
using ch.AlraBex.Lantaria.Common.Configuration.States;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
  public interface IMachineStatesContainerOwner : IConfigurationNode
  {
    MachineStatesContainer MachineStatesContainer { get; }
  }
}
