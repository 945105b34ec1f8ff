/*
 * Registers one reference-removal hook with the shared hook manager, supplying a lambda that maps
 * any configuration node to its root node.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hook;
using ch.AlraBex.Lantaria.Configuration.Utils.Hooks;

namespace ch.AlraBex.Lantaria.Configuration.Utils.RemoveReference
{
    public static class ConfigurationsHooks
    {
        public static void Initialize()
        {
            var hook = new RemoveReferenceHook(node => node.Root);

            ConfigurationHookManager.Instance.AddHook(hook);
        }
    }
}
