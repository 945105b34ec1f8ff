/*
 * Builds a GeneratorLarge, copying only the descriptor's name, for descriptors equal to
 * MachineComponentProviders.GeneratorLarge; its priority of 20 makes it win in
 * MachineComponentsFactoryFactory over any compatible factory with a lower priority.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;

namespace ch.AlraBex.Lantaria.Configuration.Utils.MachineComponents;

public class GeneratorLargeFactory : IMachineComponentsFactory
{
    public int Priority => 20;

    public bool IsCompatible(MachineComponentDescriptor descriptor)
    {
        return MachineComponentProviders.GeneratorLarge.Equals(descriptor);
    }

    public DescribedMachineComponent Build(MachineComponentDescriptor descriptor)
    {
        return new GeneratorLarge
        {
            Name = descriptor.Name
        };
    }
}
