using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.DataHandling
{
    /// <summary>
    /// Data handling interface for accessing live data.
    /// </summary>
    public interface IDataHandlingLiveDataGroup : IDisposable
    {
        /// <summary>
        /// Gets the group identifier.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Gets or sets the requested update rate for retrieving live data.
        /// </summary>
        /// <remarks>Due to performance limitations, the actual update rate may be slower
        /// that requested, which can be derived from the timestamp in the <c>ILantariaDataItem</c>.</remarks>
        TimeSpan UpdateRate { get; set; }

        /// <summary>
        /// Gets a value indicating whether retrieving live data is started.
        /// </summary>
        bool IsRunning { get; }

        /// <summary>
        /// Gets the entity identifiers which are requested for retrieving live data.
        /// </summary>
        IEnumerable<ILantariaDataEntityIdentifier> Identifiers { get; }

        /// <summary>
        /// Sets the entity identifiers which are used for requesting live data.
        /// </summary>
        /// <param name="entityIdentifiers">Enumerable object of identifiers, which shall be requested for retrieving live data.</param>
        /// <remarks>The previous entity identifiers are replaced by the new set, therefore it is necessary to pass all
        /// entity identifiers which are used for the specific live data group.</remarks>
        void SetEntityIdentifiers(IEnumerable<ILantariaDataEntityIdentifier> entityIdentifiers);

        /// <summary>
        /// Removes the currently stored entity identifiers.
        /// </summary>
        void ClearEntityIdentifiers();

        /// <summary>
        /// Starts retrieval of live data.
        /// </summary>
        /// <param name="callback">Callback functtion which will be called for notifications
        /// about live data.</param>
        void Start(Action<IEnumerable<ILantariaDataItem>> callback);

        /// <summary>
        /// Stops retrieval of live data.
        /// </summary>
        void Stop();
    }

    /// <summary>
    /// Defines the interface for accessing live data.
    /// </summary>
    public interface IDataHandlingLiveDataProvider
    {
        /// <summary>
        /// Adds a new group for defining and receiving a stream of live data.
        /// </summary>
        /// <returns>Returns a new group object for accessing live data.</returns>
        IDataHandlingLiveDataGroup AddNewGroup();

        /// <summary>
        /// Removes the informations regarding live data for the specified group
        /// with the given <c>groupId</c>.
        /// </summary>
        /// <param name="groupId">Unique identifier for the group, for which the live data access
        /// informations shall be removed.</param>
        void RemoveGroup(Guid groupId);
    }
}
