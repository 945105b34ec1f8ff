using System.Dynamic;
using ch.AlraBex.Lantaria.Common.Configuration.Hook;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.DurationCounters.Hook
{
    /// <inheritdoc />
    public class DurationCountersEntitiesGroupConfigurationHook : IConfigurationHook
    {
        /// <inheritdoc />
        public int Priority => 20000;

        /// <summary>
        /// This method is executed just before a value has been set in the document.
        /// </summary>
        /// <param name="source">The source <see cref="IDefinedObject"/> for which the value was set.</param>
        /// <param name="propertyName">The name of the property for which the value was set.</param>
        /// <param name="previousValue">The previous value of the specified property.</param>
        /// <param name="newValue">The new value.</param>
        public void OnBeforeValueSet(IDefinedObject source, string propertyName, object previousValue, object? newValue)
        {
        }

        /// <summary>
        /// This method is executed just after a value has been set in the document.
        /// </summary>
        /// <param name="source">The source <see cref="IDefinedObject"/> for which the value was set.</param>
        /// <param name="propertyName">The name of the property for which the value was set.</param>
        /// <param name="previousValue">The previous value of the specified property.</param>
        /// <param name="newValue">The new value.</param>
        public void OnValueSet(IDefinedObject source, string propertyName, object previousValue, object? newValue)
        {
            // Only changes on scalar duration counter entities are handled. All other sources are
            // ignored.
            if (source is DurationCountersScalarDataEntity durationCountersScalarDataEntity)
            {
                HandleDurationCounterDataEntityValueSet(durationCountersScalarDataEntity, propertyName, newValue);
            }
        }

        /// <summary>
        /// This method is executed when a collection item has been added.
        /// </summary>
        /// <param name="source">The source document.</param>
        /// <param name="collectionName">The name of the property used to access the collection..</param>
        /// <param name="addedItem">The added item.</param>
        public void OnCollectionItemAdded(IDefinedObject source, string collectionName, params object[] addedItem)
        {
        }

        /// <summary>
        /// This method is executed when a collection item has been removed.
        /// </summary>
        /// <param name="source">The source document.</param>
        /// <param name="collectionName">The name of the property used to access the collection..</param>
        /// <param name="removedItems">The removed items</param>
        public void OnCollectionItemsRemoved(IDefinedObject source, string collectionName, object[] removedItems)
        {
        }

        private void HandleDurationCounterDataEntityValueSet(DurationCountersScalarDataEntity durationCountersScalarDataEntity, string propertyName, object? newValue)
        {
            // Clearing the rectifier of a counter also removes that counter from its parent
            // entities group's DataCounters, so a counter without a rectifier is not kept in that
            // collection.
            if (propertyName == nameof(durationCountersScalarDataEntity.Rectifier) && newValue == null)
            {
                // A counter with no entities group as its parent is left in place.
                if (durationCountersScalarDataEntity.Parent is DurationCountersEntitiesGroup durationCountersEntitiesGroup)
                {
                    durationCountersEntitiesGroup.DataCounters.Remove(durationCountersScalarDataEntity);
                }
            }
        }
    }
}
