/*
 * Keeps shared tables mapping configuration node types to system and device descriptors;
 * registration fills them, and lookups match a node's or device's type against each key through Is
 * rather than exact key equality.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;

public class BusRegistry
{
    /// <summary>
    /// The private constructor leaves this as the only instance, so all registrations share these
    /// dictionaries.
    /// </summary>
    public static BusRegistry Instance { get; } = new();

    private readonly Dictionary<ConfigurationNodeType, SystemDescriptor>
        _systemDescriptors = new();

    private readonly Dictionary<ConfigurationNodeType, DeviceDescriptor>
        _deviceDescriptors = new();


    private BusRegistry()
    {
    }

    public void RegisterSystem(ConfigurationNodeType systemNodeType, SystemDescriptor systemDescriptor)
    {
        // Registering a type again replaces its descriptor.
        _systemDescriptors[systemNodeType] = systemDescriptor;
    }

    public void RegisterDevice(ConfigurationNodeType deviceNodeType, DeviceDescriptor deviceDescriptor)
    {
        _deviceDescriptors[deviceNodeType] = deviceDescriptor;
    }

    public bool TryGetSystemDescriptor(IHardwareDeviceOnBus systemNode, out SystemDescriptor? systemDescriptor)
    {
        // SingleOrDefault throws if more than one registered key satisfies Is; no match yields the
        // default pair, whose Value is null.
        var result = _systemDescriptors.SingleOrDefault(descriptor =>
            systemNode.Type.Is(descriptor.Key));

        systemDescriptor = result.Value;

        return !Equals(result, default(KeyValuePair<ConfigurationNodeType, SystemDescriptor>));
    }

    public bool TryGetDeviceDescriptor(IDevice device, out DeviceDescriptor? deviceDescriptor)
    {
        var result = _deviceDescriptors.SingleOrDefault(descriptor =>
            device.Type.Is(descriptor.Key));

        deviceDescriptor = result.Value;

        return !Equals(result, default(KeyValuePair<ConfigurationNodeType, DeviceDescriptor>));
    }
}
