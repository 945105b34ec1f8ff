using ch.AlraBex.Lantaria.Common.Configuration.Items;
using System.Collections.Generic;


namespace ch.AlraBex.Lantaria.Client.DataHandling
{
    /// <summary>
    /// Interface for the consumer of item sets.
    /// </summary>
    /// <typeparam name="T">Generic type of the item, which must implement the ILantariaItem.</typeparam>
    public interface IDataEntityItemsConsumer<T> where T : ILantariaItem
    {
        /// <summary>
        /// Indicates, if the item consumer can accept more changes.
        /// </summary>
        /// <returns>Returns <c>True</c>, if the consumer can accept more changes, <c>False</c> otherwise.</returns>
        bool CanAcceptMoreChanges();

        /// <summary>
        /// Handles the changes in the data item set from the calling data item set object.
        /// </summary>
        /// <param name="source">Source object of the new items.</param>
        /// <param name="addedItems">Enumeration of new added items.</param>
        /// <param name="removedItems">Enumeration of removed items.</param>
        /// <param name="updatedItems">Enumeration of updated items.</param>
        void HandleDataItemsChanges(object source, IEnumerable<T> addedItems, IEnumerable<T> removedItems, IEnumerable<T> updatedItems);
    }
}
