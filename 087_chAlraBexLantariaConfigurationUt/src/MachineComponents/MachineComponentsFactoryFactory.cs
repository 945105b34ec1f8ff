/*
 * Holds one shared registry of machine component factories and builds a component with the
 * highest-priority factory whose IsCompatible accepts the descriptor. Factories must be registered
 * first through RegisterFactory or InitializeCommonFactories.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;

namespace ch.AlraBex.Lantaria.Configuration.Utils.MachineComponents;

public class MachineComponentsFactoryFactory
{
    public static MachineComponentsFactoryFactory Instance { get; } = new MachineComponentsFactoryFactory();

    private readonly List<IMachineComponentsFactory> _factories = new List<IMachineComponentsFactory>();

    private MachineComponentsFactoryFactory()
    {
    }

    public void RegisterFactory(IMachineComponentsFactory factory)
    {
        _factories.Add(factory);
    }

    public DescribedMachineComponent Build(MachineComponentDescriptor descriptor)
    {
        // First throws InvalidOperationException when no factory is compatible. OrderByDescending
        // is stable, so among equal priorities the factory registered earliest wins.
        var factory = _factories.Where(f => f.IsCompatible(descriptor)).OrderByDescending(f => f.Priority).First();
        return factory.Build(descriptor);
    }

    /// <summary>
    /// Each call appends another set of factories, so calling it twice registers duplicates.
    /// </summary>
    public void InitializeCommonFactories()
    {
        RegisterFactory(new DescribedMachineComponentFactory());
        RegisterFactory(new BearingFactory());
        RegisterFactory(new GeneratorLargeFactory());
    }
}
