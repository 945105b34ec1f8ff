/*
 * Identifies a status item by its status entity identifier and timestamp.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Status
{
  public interface ILantariaStatusItemIdentifier : ILantariaItemIdentifier, IEquatable<ILantariaItemIdentifier>, IEquatable<ILantariaStatusItemIdentifier>
  {
    ILantariaStatusEntityIdentifier EntityIdentifier { get; }

    DateTime Timestamp { get; }
  }
}
