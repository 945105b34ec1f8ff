/*
 * Contract for one live event subscription identified by GroupId, which filters by event entity
 * identifiers and constraints and reports received events through EventsReceived. Start, with or
 * without a depth into the past, and Stop control it, Active exposes its running state, and
 * disposing releases it.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Events
{
    public interface ILiveEventsGroup : IDisposable
    {
        event System.EventHandler<LiveEventsReceivedEventArgs> EventsReceived;

        Guid GroupId { get; }

        string Name { get; set; }

        bool Active { get; }

        /// <summary>
        /// Identifiers and Constraints are property views next to the Get methods that return the
        /// same kinds of sequences.
        /// </summary>
        IEnumerable<ILantariaEventEntityIdentifier> Identifiers { get; }

        IEnumerable<IEventFilterConstraint> Constraints { get; }

        void AddEventEntityIdentifiers(IEnumerable<ILantariaEventEntityIdentifier> identifiers);

        void RemoveEventEntityIdentifiers(IEnumerable<ILantariaEventEntityIdentifier> identifiers);

        bool ContainsEventEntityIdentifier(ILantariaEventEntityIdentifier identifier);

        void ClearEventEntityIdentifiers();

        IEnumerable<ILantariaEventEntityIdentifier> GetEventEntityIdentifiers();

        void AddConstraints(IEnumerable<IEventFilterConstraint> constraints);

        void RemoveConstraints(IEnumerable<IEventFilterConstraint> constraints);

        bool ContainsConstraint(IEventFilterConstraint constraint);

        void ClearConstraints();

        IEnumerable<IEventFilterConstraint> GetConstraints();

        void Start(TimeSpan depthInPast);

        void Start();

        void Stop();
    }
}
