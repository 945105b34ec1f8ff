/*
 * Identifies a state entity by settable id, revision and definition id.
 */
using System;

using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.States
{
  public interface ILantariaStateEntityIdentifier : ILantariaEntityIdentifier, IEquatable<ILantariaEntityIdentifier>, IEquatable<ILantariaStateEntityIdentifier>, IDefinedObject
  {
    Guid Id { get; set; }

    Int32 Revision { get; set; }

    Guid DefinitionId { get; set; }

    /// <summary>
    /// With ignoreRevision set, Revision is meant to be left out, so two revisions of one entity
    /// can compare equal.
    /// </summary>
    Boolean Equals(ILantariaStateEntityIdentifier other, Boolean ignoreRevision);
  }
}
