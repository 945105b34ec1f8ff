/*
 * Marks a configuration node that returns a states group.
 */
using ch.AlraBex.Lantaria.Common.Configuration.States;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
  public interface IStateGroupOwner : IConfigurationNode
  {
    StatesGroup GetStatesGroup();
  }
}
