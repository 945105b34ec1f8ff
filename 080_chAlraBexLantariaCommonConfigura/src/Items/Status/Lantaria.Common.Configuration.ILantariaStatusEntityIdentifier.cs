/*
 * Identifies a status entity by configuration node id and revision plus definition id, the same
 * shape as the event entity identifier.
 */
using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Status
{
  public interface ILantariaStatusEntityIdentifier : ILantariaEntityIdentifier, IEquatable<ILantariaEntityIdentifier>, IEquatable<ILantariaStatusEntityIdentifier>, IDefinedObject
  {
    Guid ConfigurationNodeId { get; }

    Int32 ConfigurationNodeRevision { get; }

    Guid DefinitionId { get; }
  }
}
