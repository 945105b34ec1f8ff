/*
 * Describes an event entity by identifier, definition, definition id, name, settable configuration
 * node and event type. The identifier type also exposes a DefinitionId of its own.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

public interface ILantariaEventEntity : ILantariaEntity, IDefinedObject
{
  ILantariaEventEntityIdentifier Identifier { get; }
  ILantariaEventDefinition Definition { get; }
  Guid DefinitionId { get; }
  String Name { get; }
  IConfigurationNode ConfigurationNode { get; set; }
  LantariaEventType Type { get; }
}
