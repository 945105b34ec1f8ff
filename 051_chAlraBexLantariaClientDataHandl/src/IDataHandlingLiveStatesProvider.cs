using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.DataHandling
{
    /// <summary>
    /// Data handling interface for accessing live states.
    /// </summary>
    public interface IDataHandlingLiveStatesGroup : IDisposable
    {
        /// <summary>
        /// Gets the group identifier.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Gets a value indicating whether retrieving live states is started.
        /// </summary>
        bool IsRunning { get; }

        /// <summary>
        /// Gets the entity identifiers which are requested for retrieving live state.
        /// </summary>
        IEnumerable<ILantariaStateEntityIdentifier> Identifiers { get; }

        /// <summary>
        /// Sets the entity identifiers which are used for requesting live states.
        /// </summary>
        /// <param name="entityIdentifiers">Enumerable object of identifiers, which shall be requested for retrieving live states.</param>
        /// <remarks>The previous entity identifiers are replaced by the new set, therefore it is necessary to pass all
        /// entity identifiers which are used for the specific live states group.</remarks>
        void SetEntityIdentifiers(IEnumerable<ILantariaStateEntityIdentifier> entityIdentifiers);

        /// <summary>
        /// Removes the currently stored entity identifiers.
        /// </summary>
        void ClearEntityIdentifiers();

        /// <summary>
        /// Starts retrieval of live states.
        /// </summary>
        /// <param name="callback">Callback functtion which will be called for notifications
        /// about live state.</param>
        void Start(Action<IEnumerable<StateItemNotification>> callback);

        /// <summary>
        /// Stops retrieval of live states.
        /// </summary>
        void Stop();
    }

    /// <summary>
    /// Defines the interface for accessing live states.
    /// </summary>
    public interface IDataHandlingLiveStatesProvider
    {
        /// <summary>
        /// Adds a new group for defining and receiving a stream of live states.
        /// </summary>
        /// <returns>Returns a new group object for accessing live states.</returns>
        IDataHandlingLiveStatesGroup AddNewGroup();

        /// <summary>
        /// Removes the informations regarding live states for the specified group
        /// with the given <c>groupId</c>.
        /// </summary>
        /// <param name="groupId">Unique identifier for the group, for which the live states access
        /// informations shall be removed.</param>
        void RemoveGroup(Guid groupId);
    }
}
