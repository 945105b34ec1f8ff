/*
 * Fans configuration change notifications out to registered hooks. One shared instance collects
 * hooks through AddHook, and each notification method passes its arguments on to every registered
 * hook in the order the hooks were added. Because the manager itself implements
 * IConfigurationHook, callers can hand it over wherever a single hook is expected.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hook
{
    public class ConfigurationHookManager : IConfigurationHook
    {
        /// <summary>
        /// This is the only instance, since the constructor is private, so every hook registered
        /// anywhere lands in one shared list.
        /// </summary>
        public static ConfigurationHookManager Instance { get; } = new ConfigurationHookManager();

        /// <summary>
        /// Hooks are not deduplicated, so adding the same hook twice makes it receive every
        /// notification twice.
        /// </summary>
        private readonly List<IConfigurationHook> _configurationHooks = new List<IConfigurationHook>();

        /// <summary>
        /// Priority is fixed at zero, and the fan-out below ignores it and follows registration
        /// order alone.
        /// </summary>
        public int Priority => 0;

        private ConfigurationHookManager()
        {
        }

        public void AddHook(IConfigurationHook hook)
        {
            _configurationHooks.Add(hook);
        }

        public void OnBeforeValueSet(IDefinedObject source, string propertyName, object previousValue, object newValue)
        {
            // List.ForEach stops at the first hook that throws, so hooks after it miss that
            // notification.
            _configurationHooks.ForEach(a => a.OnBeforeValueSet(source, propertyName, previousValue, newValue));
        }

        public void OnValueSet(IDefinedObject source, string propertyName, object? previousValue, object? newValue)
        {
            _configurationHooks.ForEach(a => a.OnValueSet(source, propertyName, previousValue, newValue));
        }

        public void OnCollectionItemAdded(IDefinedObject source, string collectionName, object addedItem)
        {
            _configurationHooks.ForEach(a => a.OnCollectionItemAdded(source, collectionName, addedItem));
        }

        public void OnCollectionItemRemoved(IDefinedObject source, string collectionName, object removedItem)
        {
            // The single removed item is passed to each hook's OnCollectionItemsRemoved method.
            _configurationHooks.ForEach(a => a.OnCollectionItemsRemoved(source, collectionName, removedItem));
        }

        public void OnCollectionItemAdded(IDefinedObject source, string collectionName, params object[] addedItems)
        {
            _configurationHooks.ForEach(a => a.OnCollectionItemAdded(source, collectionName, addedItems));
        }

        public void OnCollectionItemsRemoved(IDefinedObject source, string collectionName, params object[] removedItems)
        {
            _configurationHooks.ForEach(a => a.OnCollectionItemsRemoved(source, collectionName, removedItems));
        }
    }
}
