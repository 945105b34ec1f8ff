/*
 * Describes a status entity by identifier, definition id, settable configuration node and name;
 * unlike a state entity, it is not itself a configuration node.
 */
using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Status
{
  public interface ILantariaStatusEntity : ILantariaEntity
  {
    ILantariaStatusEntityIdentifier Identifier { get; }

    Guid DefinitionId { get; }

    IConfigurationNode ConfigurationNode { get; set; }

    string Name { get; }
  }
}
