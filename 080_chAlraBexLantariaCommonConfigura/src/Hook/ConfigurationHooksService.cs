/*
 * The hooks handed to the constructor are stored in a list keyed by their Priority. Each of the
 * four notification methods then passes its arguments unchanged to the stored hooks, one after
 * another. Because the service implements IConfigurationHook as well, it can stand wherever a
 * single hook is expected.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hook
{
    /// <summary>
    /// Fans each configuration notification out to every registered hook in descending Priority
    /// order; it is itself a hook with priority 1.
    /// </summary>
    public class ConfigurationHooksService : IConfigurationHooksService, IConfigurationHook
    {

        public int Priority { get => 1; }
        /// <summary>
        /// The comparer reverses the usual int order, so hooks with priorities 1, 10 and 5 are
        /// visited as 10, 5, 1. Because the priority is the key, each hook needs a distinct
        /// Priority.
        /// </summary>
        private readonly SortedList<int, IConfigurationHook> _configurationHooks = new SortedList<int, IConfigurationHook>(Comparer<int>.Create((a, b) => b.CompareTo(a)));
        public ConfigurationHooksService(IConfigurationHook[] hooks)
        {
            foreach (var hook in hooks)
            {
                // SortedList.Add throws ArgumentException when a second hook reports a Priority
                // that is already present, and that aborts construction.
                _configurationHooks.Add(hook.Priority, hook);
            }    
        }

        public void OnBeforeValueSet(IDefinedObject source, string propertyName, object previousValue, object newValue)
            => _configurationHooks.Values.ForEach(h => h.OnBeforeValueSet(source, propertyName, previousValue, newValue));
        public void OnValueSet(IDefinedObject source, string propertyName, object previousValue, object newValue)
            => _configurationHooks.Values.ForEach(a => a.OnValueSet(source, propertyName, previousValue, newValue));

        /// <summary>
        /// The params array is passed on as a single array object, so each hook receives the same
        /// items that the caller gave.
        /// </summary>
        public void OnCollectionItemAdded(IDefinedObject source, string collectionName, params object[] addedItems)
            => _configurationHooks.Values.ForEach(a => a.OnCollectionItemAdded(source, collectionName, addedItems));
        public void OnCollectionItemsRemoved(IDefinedObject source, string collectionName, params object[] removedItems)
            => _configurationHooks.Values.ForEach(a => a.OnCollectionItemsRemoved(source, collectionName, removedItems));

    }
}
