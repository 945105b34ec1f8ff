using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.DataHandling
{
    /// <summary>
    /// Data handling interface for accessing live events.
    /// </summary>
    public interface IDataHandlingLiveEventsGroup : IDisposable
    {
        /// <summary>
        /// Gets the group identifier.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Gets a value indicating whether retrieving live events is started.
        /// </summary>
        bool IsRunning { get; }

        /// <summary>
        /// Gets the entity identifiers which are requested for retrieving live event.
        /// </summary>
        IEnumerable<ILantariaEventEntityIdentifier> Identifiers { get; }

        /// <summary>
        /// Sets the entity identifiers which are used for requesting live events.
        /// </summary>
        /// <param name="entityIdentifiers">Enumerable object of identifiers, which shall be requested for retrieving live events.</param>
        /// <remarks>The previous entity identifiers are replaced by the new set, therefore it is necessary to pass all
        /// entity identifiers which are used for the specific live events group.</remarks>
        void SetEntityIdentifiers(IEnumerable<ILantariaEventEntityIdentifier> entityIdentifiers);

        /// <summary>
        /// Removes the currently stored entity identifiers.
        /// </summary>
        void ClearEntityIdentifiers();

        /// <summary>
        /// Sets the filter constraints which are used for requesting live events.
        /// </summary>
        /// <param name="constraints">Enumerable object of filter constraints, which shall be requested for retrieving live events.</param>
        /// <remarks>The previous filter constraints are replaced by the new set, therefore it is necessary to pass all
        /// filter constraints which are used for the specific live events group.</remarks>
        void SetConstraints(IEnumerable<IEventFilterConstraint> constraints);

        /// <summary>
        /// Starts retrieval of live events.
        /// </summary>
        /// <param name="callback">Callback function which will be called for notifications
        /// about live event items.</param>
        void Start(Action<IEnumerable<EventItemNotification>> callback);

        /// <summary>
        /// Stops retrieval of live events.
        /// </summary>
        void Stop();
    }

    /// <summary>
    /// Defines the interface for accessing live events.
    /// </summary>
    public interface IDataHandlingLiveEventsProvider
    {
        /// <summary>
        /// Adds a new group for defining and receiving a stream of live events.
        /// </summary>
        /// <returns>Returns a new group object for accessing live events.</returns>
        IDataHandlingLiveEventsGroup AddNewGroup();

        /// <summary>
        /// Removes the informations regarding live events for the specified group
        /// with the given <c>groupId</c>.
        /// </summary>
        /// <param name="groupId">Unique identifier for the group, for which the live event access
        /// informations shall be removed.</param>
        void RemoveGroup(Guid groupId);
    }
}
