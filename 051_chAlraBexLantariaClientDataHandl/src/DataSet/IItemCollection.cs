using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.DataHandling.DataSet
{
    /// <summary>
    /// Base interface for collections of <c>ILantariaItem</c> instances.
    /// </summary>
    /// <typeparam name="T">The generic type, which must implement <c>ILantariaItem</c>.</typeparam>
    public interface IItemCollection<T> : IEnumerable<T> where T : class, ILantariaItem
    {
        /// <summary>
        /// Occurs after all <c>ILantariaItem</c> instances have been removed from this collection.
        /// </summary>
        event EventHandler<IItemCollection<ILantariaDataItem>, EventArgs> AllItemsRemoved;

        /// <summary>
        /// Occurs before all <c>ILantariaItem</c> instances are removed from this collection.
        /// </summary>
        event EventHandler<IItemCollection<ILantariaDataItem>, EventArgs> RemovingAllItems;

        /// <summary>
        /// Gets the number of the items in this collection.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Gets the timestamp for the earliest item contained in this collection.
        /// </summary>
        DateTime? MinTimestamp { get; }

        /// <summary>
        /// Gets the timestamp for the latest item contained in this collection.
        /// </summary>
        DateTime? MaxTimestamp { get; }

        /// <summary>
        /// Registers the specified <c>IDataEntityItemsConsumer</c> instance for
        /// receiving notifications about <c>ILantariaDataItem</c> objects.
        /// </summary>
        /// <param name="consumer"><c>IDataEntityItemsConsumer</c> instance.</param>
        void RegisterDataEntityItemConsumer(IDataEntityItemsConsumer<T> consumer);

        /// <summary>
        /// Unregisters the specified <c>IDataEntityItemsConsumer</c> instance for
        /// receiving notifications about <c>ILantariaDataItem</c> objects.
        /// </summary>
        /// <param name="consumer"><c>IDataEntityItemsConsumer</c> instance.</param>
        void UnregisterDataEntityItemConsumer(IDataEntityItemsConsumer<T> consumer);

        /// <summary>
        /// Indicates, if the consumers can accept more changes.
        /// </summary>
        /// <returns>Returns <c>True</c>, if the consumers can accept more additions, otherwise <c>False</c>.</returns>
        bool CanConsumersAcceptMoreChanges();
    }
}
