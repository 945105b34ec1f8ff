/*
 * Immutable pairing of a connection descriptor, which may be null as in AddCircle, with an x and y
 * offset in the same units as the component's width and height.
 */
using ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

public class ConnectionDescriptorMapping
{
    public MachineComponentConnectionDescriptor ConnectionDescriptor { get; }
    public double XOffset { get; }
    public double YOffset { get; }

    public ConnectionDescriptorMapping(MachineComponentConnectionDescriptor connectionDescriptor, double xOffset,
        double yOffset)
    {
        ConnectionDescriptor = connectionDescriptor;
        XOffset = xOffset;
        YOffset = yOffset;
    }
}
