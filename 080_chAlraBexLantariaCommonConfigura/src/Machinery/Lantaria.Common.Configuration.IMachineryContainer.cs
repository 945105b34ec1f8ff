/*
 * Marks a configuration node holding an observable collection of child machinery containers.
 */
using ch.AlraBex.Lantaria.Collections;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
  public interface IMachineryContainer : IConfigurationNode
  {
    LantariaObservableCollection<MachineryContainer> MachineryContainerChildren { get; }
  }
}
