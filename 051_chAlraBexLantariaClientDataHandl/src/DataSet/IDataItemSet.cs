using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System;
using System.Collections.Generic;

#pragma warning disable CA1063

namespace ch.AlraBex.Lantaria.Client.DataHandling.DataSet
{
    /// <summary>
    /// Interface for accessing a collection of <c>IDataEntityItemCollection</c> instances.
    /// </summary>
    public interface IDataItemSet : IItemCollection<ILantariaDataItem>, IEnumerable<IDataEntityItemCollection>
    {
        /// <summary>
        /// Occurs after the <c>IDataEntityItemCollection</c> instances are added to this collection.
        /// </summary>
        event EventHandler<IDataItemSet, DataEntityItemCollectionEventArgs> EntitiesAdded;

        /// <summary>
        /// Occurs after the <c>IDataEntityItemCollection</c> instances are removed from this collection.
        /// </summary>
        event EventHandler<IDataItemSet, DataEntityItemCollectionEventArgs> EntitiesRemoved;

        /// <summary>
        /// Occurs before the first entity item will be added.
        /// </summary>
        /// <remarks>This notification provides a possibility for the client to initialize some stuff,
        /// if new entity items will be added.</remarks>
        event EventHandler<IDataItemSet, EventArgs> NotificationsBegin;

        /// <summary>
        /// Occurs after the last entity item has been added.
        /// </summary>
        /// <remarks>This event notifies the client that an series of new entity items have been added.</remarks>
        event EventHandler<IDataItemSet, EventArgs> NotificationsEnd;
        
        /// <summary>
        /// Gets the <c>IEntityItemCollection</c> instance associated with the specified identifier.
        /// </summary>
        /// <param name="identifier">Data entity identifier for which the item collection shall be returned.</param>
        /// <returns>Returns the <c>IEntityItemCollection</c> instance for the specified identifier, if this instance contains it,
        /// or <c>null</c> otherwise.</returns>
        IDataEntityItemCollection this[ILantariaDataEntityIdentifier identifier] { get; }


        /// <summary>
        /// Gets the number of <c>IEntityItemCollection</c> instances.
        /// </summary>
        int EntityCount { get; }

        /// <summary>
        /// Gets the number of <c>ILantariaDataItem</c> instances.
        /// </summary>
        int ItemCount { get; }

        /// <summary>
        /// Gets or sets the requested size of the data item buffer.
        /// </summary>
        int? BufferSize { get; set; }

        /// <summary>
        /// Indicates, if the <c>IDataEntityItemCollection</c> instance with the specified
        /// identifier is a member of this collection.
        /// </summary>
        /// <param name="identifier">Data entity identifier to check.</param>
        bool Contains(ILantariaDataEntityIdentifier identifier);

        /// <summary>
        /// Adds an item collection for the specified data entity. The returned flag reports the
        /// outcome. EntitiesAdded is the notification declared for collections added to this set.
        /// </summary>
        bool AddEntity(IDataEntity dataEntity);

        /// <summary>
        /// Removes the item collections for the specified data entities. Unlike the indexer and
        /// Contains, it takes plain Guid values rather than ILantariaDataEntityIdentifier
        /// instances. The returned sequence of flags reports the outcome.
        /// </summary>
        IEnumerable<bool> RemoveEntities(IEnumerable<Guid> dataEntityIdentifiers);

        /// <summary>
        /// Clears the data, leaving the data entities empty.
        /// </summary>
        void ClearData();

        /// <summary>
        /// Flags all contained data entity item collections to be deleted.
        /// </summary>
        void FlagForDeletion();

        /// <summary>
        /// Flushes all items which are contained in the data entity item collections and which
        /// are currently flagges to be deleted.
        /// </summary>
        void FlushItemFlaggedForDeletion();
    }
}
