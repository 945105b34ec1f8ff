/*
 * A Prism module that adds demodulation support. During registration it maps the rectifier-group
 * provider as a named ITimeDomainRectifiersGroupDefinitionProvider. After initialization it
 * resolves the data entity factory service and adds the scalar extraction factory to it.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DataEntityFactory;
using Prism.Ioc;
using Prism.Modularity;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Demodulation;

/// <summary>
/// Registers the services and data required by the demodulation package to work.
/// </summary>
public class DemodulationModule : IModule
{
    #region Implementation of IModule

    public void RegisterTypes(IContainerRegistry containerRegistry)
    {
        // A named registration, so this implementation can sit beside other providers of the same
        // interface.
        containerRegistry.Register<ITimeDomainRectifiersGroupDefinitionProvider, DemodulationTimeDomainRectifiersGroupDefinitionProvider>(nameof(DemodulationTimeDomainRectifiersGroupDefinitionProvider));
    }

    public void OnInitialized(IContainerProvider containerProvider)
    {
        // The factory is added here rather than in RegisterTypes, because this step needs a
        // container that can resolve the factory service.
        RegisterDataEntityFactories(containerProvider);
    }

    #endregion

    private static void RegisterDataEntityFactories(IContainerProvider containerProvider)
    {
        containerProvider.Resolve<IDataEntityFactoryService>().RegisterFactory(new DemodulationExtractionScalarDataEntityFactory());
    }
}
