/*
 * Keeps a pool of wizard factories and returns, for a device, the applicable one with the highest
 * priority; one shared instance is exposed through the static Instance property.
 */
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ProcessingBlockCreationWizardFactory;

namespace ch.AlraBex.Lantaria.Configurators.Services.Core.ProcessingBlockCreationWizardFactory;

/// <summary>
/// Factory that returns the correct <see cref="IProcessingBlockCreationWizardFactory"/> from the factory pool
/// </summary>
public class ProcessingBlockCreationWizardFactoryFactory : IProcessingBlockCreationWizardFactoryFactory
{
    private readonly List<IProcessingBlockCreationWizardFactory> _factories = new();

    public static IProcessingBlockCreationWizardFactoryFactory Instance { get; private set; } =
        new ProcessingBlockCreationWizardFactoryFactory();

    public void RegisterFactory(IProcessingBlockCreationWizardFactory factory)
    {
        _factories.Add(factory);
    }

    public IProcessingBlockCreationWizardFactory GetFactory(IDevice device)
    {
        // First throws InvalidOperationException when no registered factory is applicable. Sorting
        // before filtering gives the same choice, and the stable sort keeps registration order
        // among equal priorities.
        return _factories.OrderByDescending(f => f.Priority).Where(f => f.IsApplicable(device)).First();
    }
}
