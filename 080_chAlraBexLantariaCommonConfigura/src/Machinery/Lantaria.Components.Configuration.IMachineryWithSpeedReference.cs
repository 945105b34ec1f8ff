/*
 * Marks a configuration node with a settable scalar data entity used as speed reference.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
  public interface IMachineryWithSpeedReference : IConfigurationNode
  {
    IScalarDataEntity SpeedReference { get; set; }
  }
}
