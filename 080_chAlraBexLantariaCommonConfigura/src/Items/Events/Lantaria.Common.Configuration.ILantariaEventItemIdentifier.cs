/*
 * Identifies an event item by its event entity identifier plus a timestamp.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

public interface ILantariaEventItemIdentifier : ILantariaItemIdentifier, IEquatable<ILantariaItemIdentifier>, IEquatable<ILantariaEventItemIdentifier>
  {
    ILantariaEventEntityIdentifier EntityIdentifier { get; }

    DateTime TimeStamp { get; }
  }
