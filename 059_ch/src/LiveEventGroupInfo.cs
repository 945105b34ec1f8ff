/*
 * Holds one live event group's client-side state: the id handed to callers, the id the server
 * uses, and the identifiers and constraints added so far, kept so that the group can be rebuilt on
 * the server.
 */
using ch.AlraBex.Lantaria;
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

internal class LiveEventGroupInfo
{
  public Guid LocalId { get; set; }

  public Guid RemoteId { get; set; }

  public void AddLiveIdentifiers(IEnumerable<ILantariaEventEntityIdentifier> identifiers)
  {
    identifiers.ForEach<ILantariaEventEntityIdentifier>(i => this.LiveIdentifiers.Add(i));
  }

  public void RemoveLiveIdentifiers(IEnumerable<ILantariaEventEntityIdentifier> identifiers)
  {
    identifiers.ForEach<ILantariaEventEntityIdentifier>(i => this.LiveIdentifiers.Remove(i));
  }

  public void ClearLiveIdentifiers() => this.LiveIdentifiers.Clear();

  /// <summary>
  /// A set, so adding the same identifier twice keeps only one copy.
  /// </summary>
  public HashSet<ILantariaEventEntityIdentifier> LiveIdentifiers { get; } = new HashSet<ILantariaEventEntityIdentifier>();

  public void AddLiveConstraints(IEnumerable<IEventFilterConstraint> constraints)
  {
    this.LiveConstraints.AddRange(constraints);
  }

  public void RemoveLiveConstraints(IEnumerable<IEventFilterConstraint> constraints)
  {
    constraints.ForEach<IEventFilterConstraint>(c => this.LiveConstraints.Remove(c));
  }

  public void ClearLiveConstraints() => this.LiveConstraints.Clear();

  /// <summary>
  /// A list, so duplicate constraints are kept, and each removal drops only the first equal entry.
  /// </summary>
  public List<IEventFilterConstraint> LiveConstraints { get; } = new List<IEventFilterConstraint>();
}
