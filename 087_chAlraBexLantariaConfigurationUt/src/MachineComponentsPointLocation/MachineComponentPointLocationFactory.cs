/*
 * Exposes a shared instance that turns a point-location descriptor into a
 * MachineComponentPointLocation built from that descriptor, setting its Name from the descriptor's
 * Name after construction.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.Descriptor;

namespace ch.AlraBex.Lantaria.Configuration.Utils.MachineComponentsPointLocation;

public class MachineComponentPointLocationFactory
{
    public static MachineComponentPointLocationFactory Instance { get; } = new MachineComponentPointLocationFactory();

    private MachineComponentPointLocationFactory()
    {
    }

    public MachineComponentPointLocation Build(MachineComponentPointLocationDescriptor descriptor)
    {
        return new MachineComponentPointLocation(descriptor) { Name = descriptor.Name };
    }
}
