using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling
{
    /// <summary>
    /// Handles data of an IDataProvider
    /// </summary>
    [PublicAPI]
    public interface IConsumedData
    {
        /// <summary>
        /// Identifier of the data handler source that has created the notifications (i.e.: TSG1 Full-Speed, TSG1 Buffer, etc.)
        /// </summary>
        DataHandlerIdentifier HandlerIdentifier { get; }
        
        /// <summary>
        /// Timestamp to be applied for all notifications in this package (data, state, status, and event)
        /// </summary>
        DateTime TimeStamp { get; }
        
        /// <summary>
        /// Depicts how the data has been internally created inside the provider
        /// </summary>
        DataCreationFlag DataCreationFlag { get; }

        /// <summary>
        /// Item notifications of type data of that data package
        /// </summary>
        IEnumerable<ILantariaDataItem> Data { get; }
        
        /// <summary>
        /// Item notifications of type event of that data package
        /// </summary>
        IEnumerable<EventItemNotification> Events { get; }

        /// <summary>
        /// Item notifications of type state of that data package
        /// </summary>
        IEnumerable<StateItemNotification> States { get; }
        
        /// <summary>
        /// Item notifications of type status of that data package
        /// </summary>
        IEnumerable<StatusItemNotification> Status { get; }

        /// <summary>
        /// True if no item at all
        /// </summary>
        Boolean IsEmpty { get; }

        /// <summary>
        /// True if contains at least one item
        /// </summary>
        Boolean ContainsData { get; }
        
        /// <summary>
        /// True if contains at least one item
        /// </summary>
        Boolean ContainsEvent { get; }
        
        /// <summary>
        /// True if contains at least one item
        /// </summary>
        Boolean ContainsState { get; }
        
        /// <summary>
        /// True if contains at least one item
        /// </summary>
        Boolean ContainsStatus { get; }

        /// <summary>
        /// Object to ensure concurrency on data items during manipulation
        /// </summary>
        object DataItemsLock { get; }
        
        /// <summary>
        /// Object to ensure concurrency on event items during manipulation
        /// </summary>
        object EventItemsLock { get; }
        
        /// <summary>
        /// Object to ensure concurrency on state items during manipulation
        /// </summary>
        object StateItemsLock { get; }
        
        /// <summary>
        /// Object to ensure concurrency on status items during manipulation
        /// </summary>
        object StatusItemsLock { get; }
        
        /// <summary>
        /// Add some data to this collection
        /// </summary>
        /// <param name="dataItem">Data to be added</param>
        void AddItem(ILantariaDataItem dataItem);
        
        /// <summary>
        /// Add some data to this collection
        /// </summary>
        /// <param name="eventItemNotification">Data to be added</param>
        void AddItem(EventItemNotification eventItemNotification);

        /// <summary>
        /// Add some data to this collection
        /// </summary>
        /// <param name="stateItemNotification">Data to be added</param>
        void AddItem(StateItemNotification stateItemNotification);

        /// <summary>
        /// Add some data to this collection
        /// </summary>
        /// <param name="statusItemNotification">Data to be added</param>
        void AddItem(StatusItemNotification statusItemNotification);
        
        /// <summary>
        /// Add some data to this collection
        /// </summary>
        /// <param name="data">Data to be added</param>
        void AddItems(IEnumerable<ILantariaDataItem> data);
        
        /// <summary>
        /// Add some data to this collection
        /// </summary>
        /// <param name="events">Data to be added</param>
        void AddItems(IEnumerable<EventItemNotification> events);

        /// <summary>
        /// Add some data to this collection
        /// </summary>
        /// <param name="states">Data to be added</param>
        void AddItems(IEnumerable<StateItemNotification> states);

        /// <summary>
        /// Add some data to this collection
        /// </summary>
        /// <param name="status">Data to be added</param>
        void AddItems(IEnumerable<StatusItemNotification> status);

        /// <summary>
        /// Try to get a specific data item
        /// </summary>
        /// <param name="identifier">Identifier specifying the entity that is to be looked for</param>
        /// <param name="dataItem">Found data item</param>
        /// <returns>True if found</returns>
        Boolean TryGetItem(ILantariaDataEntityIdentifier identifier, out ILantariaDataItem dataItem);
        
        /// <summary>
        /// Try to get a specific data item
        /// </summary>
        /// <param name="identifier">Identifier specifying the entity that is to be looked for</param>
        /// <param name="eventItemNotification">Found data item</param>
        /// <returns>True if found</returns>
        Boolean TryGetItem(ILantariaEventEntityIdentifier identifier, out EventItemNotification eventItemNotification);

        /// <summary>
        /// Try to get a specific data item
        /// </summary>
        /// <param name="identifier">Identifier specifying the entity that is to be looked for</param>
        /// <param name="stateItemNotification">Found data item</param>
        /// <returns>True if found</returns>
        Boolean TryGetItem(ILantariaStateEntityIdentifier identifier, out StateItemNotification stateItemNotification);

        /// <summary>
        /// Try to get a specific data item
        /// </summary>
        /// <param name="identifier">Identifier specifying the entity that is to be looked for</param>
        /// <param name="statusItemNotification">Found data item</param>
        /// <returns>True if found</returns>
        Boolean TryGetItem(ILantariaStatusEntityIdentifier identifier, out StatusItemNotification statusItemNotification);
    }
}
