/*
 * Describes a state entity, itself a configuration node, with its identifier, definition and
 * definition id, and whether it can trigger data logging.
 */
using System;

using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.States
{
  public interface ILantariaStateEntity : ILantariaEntity, IConfigurationNode
  {
    ILantariaStateEntityIdentifier Identifier { get; }

    Guid DefinitionId { get; }

    ILantariaStateDefinition Definition { get; }

    Boolean CanTriggerDataLogging { get; }
  }
}
