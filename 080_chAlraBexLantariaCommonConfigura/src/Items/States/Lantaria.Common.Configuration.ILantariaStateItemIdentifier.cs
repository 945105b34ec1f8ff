/*
 * Identifies a state item by its state entity identifier and begin timestamp.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.States
{
  public interface ILantariaStateItemIdentifier : ILantariaItemIdentifier, IEquatable<ILantariaItemIdentifier>, IEquatable<ILantariaStateItemIdentifier>
  {
    ILantariaStateEntityIdentifier EntityIdentifier { get; }

    DateTime TimestampBegin { get; }
  }
}
