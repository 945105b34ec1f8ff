/*
 * Contract for reading the events of a data interface: by filter, as a count, asynchronously by
 * request id, through a reader, and live through groups. A live group is created with
 * AddLiveGroup, can be filled with constraints and event entity identifiers, and can be started
 * and stopped; starting can reach a time span into the past. Live events arrive through
 * LiveEventsReceived. Writing members create user events and update or delete existing items.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Events
{
    public interface IEventsProvider : IHistoricalItemProvider<ILantariaEventItem>, IProvider
    {
        event System.EventHandler<LiveEventsReceivedEventArgs> LiveEventsReceived;

        bool AreLiveEventsSupported { get; }

        bool AreHistoricalEventsSupported { get; }

        bool IsWritingSupported { get; }

        long GetEventsCount(EventFilter filter, CancellationToken cancellationToken = default);

        /// <summary>
        /// The request id passed here is the one CancelRequest takes.
        /// </summary>
        void GetEventsAsync(Guid requestId, EventFilter filter);

        IDataInterfaceEventsReader GetReader(EventFilter filter);

        void CancelRequest(Guid requestId);

        IEnumerable<ILantariaEventItem> GetEvents(EventFilter filter);

        /// <summary>
        /// Returns the id of the new group, which the other per-group live members take.
        /// </summary>
        Guid AddLiveGroup();

        bool ContainsLiveGroup(Guid groupId);

        void RemoveLiveGroup(Guid groupId);

        void ClearLiveGroups();

        void AddLiveConstraints(Guid groupId, IEnumerable<IEventFilterConstraint> constraints);

        bool ContainsLiveConstraint(Guid groupId, IEventFilterConstraint constraint);

        bool RemoveLiveConstraints(Guid groupId, IEnumerable<IEventFilterConstraint> constraints);

        void ClearLiveConstraints(Guid groupId);

        IEnumerable<IEventFilterConstraint> GetLiveConstraints(Guid groupId);

        void AddLiveIdentifiers(Guid groupId, IEnumerable<ILantariaEventEntityIdentifier> identifiers);

        bool ContainsLiveIdentifier(Guid groupId, ILantariaEventEntityIdentifier identifier);

        bool RemoveLiveIdentifiers(Guid groupId, IEnumerable<ILantariaEventEntityIdentifier> identifiers);

        void ClearLiveIdentifiers(Guid groupId);

        IEnumerable<ILantariaEventEntityIdentifier> GetLiveIdentifiers(Guid groupId);

        bool TryStartLiveGroup(Guid groupId);

        bool TryStartLiveGroupWithDepthInPast(Guid groupId, TimeSpan depthInPast);

        bool TryStopLiveGroup(Guid groupId);

        void CreateUserEvent(ILantariaUserGeneratedEventItem eventItem);

        void UpdateEventItems(IEnumerable<ILantariaEventItem> eventItems);

        void DeleteEventItems(IEnumerable<ILantariaEventItem> eventItems);
    }
}
