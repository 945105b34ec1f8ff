using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Core.Wizard
{
    /// <summary>
    /// Represents the class that manages the <see cref="WizardStepPagesFactoryManager{T}"/>
    /// dedicated to manage new configuration node creation
    /// </summary>
    public class NewConfigurationNodeFactoryManager : WizardStepPagesFactoryManager<ConfigurationNodeInformation>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NewConfigurationNodeFactoryManager"/> class.
        /// </summary>
        /// <param name="service">Service dedicated to configuration creation wizard steps</param>
        public NewConfigurationNodeFactoryManager(IConfigurationNodeFactoryService service)
        {
            // Only service factories that provide wizard pages for node information are
            // registered; the others are skipped.
            foreach (var factory in service.GetFactories().OfType<IWizardStepPagesFactory<ConfigurationNodeInformation>>())
            {
                RegisterFactory(factory);
            }
        }
    }
}
