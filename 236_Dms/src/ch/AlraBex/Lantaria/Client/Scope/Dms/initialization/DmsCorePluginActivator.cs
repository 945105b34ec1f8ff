/*
 * Core component loader whose Initialize registers a DmsConfigurationViewBuilder with
 * ConfigurationViewProvider for DmsMeasurementBlock items.
 */
using ch.AlraBex.Lantaria.Client.Scope;
using ch.AlraBex.Lantaria.Client.Scope.Dms;
using ch.AlraBex.Lantaria.Client.Scope.Dms.DocumentsControllers;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.alrabex.lantaria.client.scope.dms.initialization
{
    internal class DmsCorePluginActivator : IScopeCoreComponentLoader
    {

        /// <summary>
        /// Each call repeats the registration.
        /// </summary>
        public void Initialize()
        {

            /* REGISTER CONFIGURATION VIEWS */

            ConfigurationViewProvider.Register<DmsMeasurementBlock>(new DmsConfigurationViewBuilder());

        }
    }
}
