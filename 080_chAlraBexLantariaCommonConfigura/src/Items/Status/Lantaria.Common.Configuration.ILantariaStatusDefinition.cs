/*
 * Declares an equatable status definition identified by a Guid, with a name and data domain.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Status
{
  public interface ILantariaStatusDefinition : IEquatable<ILantariaStatusDefinition>
  {
    Guid Id { get; }

    string Name { get; }

    DataDomain DataDomain { get; }
  }
}
