/*
 * Identifies an event entity by configuration node id and revision plus definition id, comparable
 * with any entity identifier.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

public interface ILantariaEventEntityIdentifier : ILantariaEntityIdentifier, IEquatable<ILantariaEntityIdentifier>, IEquatable<ILantariaEventEntityIdentifier>
  {
    Guid ConfigurationNodeId { get; }

    Int32 ConfigurationNodeRevision { get; }

    Guid DefinitionId { get; }
  }
