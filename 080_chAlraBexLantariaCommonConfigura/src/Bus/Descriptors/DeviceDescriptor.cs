/*
 * Base for device descriptors that carry an Id, name, priority and jumpers, and expose one jumper
 * matrix per connection type. Subclasses implement GetConnections. The protected GetConnection
 * helper finds the bus at the device's slot in a system descriptor, takes the matrix for the
 * connection type, and turns every possible jumpering of each selected jumper group into a device
 * connection. Equality and hashing use Id alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;

public abstract class DeviceDescriptor : IEquatable<DeviceDescriptor>, IUniqueItem
{
    public abstract IDictionary<ConnectionType, JumperMatrix> JumperMatrices { get; }

    public abstract IList<DeviceConnection> GetConnections(
        IDevice device,
        ConnectionType connectionType,
        InputOutputIdentifier? deviceConnectionId,
        SystemDescriptor systemDescriptor);

    public Guid Id { get; }
    public string Name { get; }
    public int Priority { get; }

    public IEnumerable<Jumper> Jumpers { get; }

    protected DeviceDescriptor(Guid id, string name, int priority,
        IEnumerable<Jumper> jumpers)
    {
        Id = id;
        Name = name;
        Priority = priority;
        Jumpers = jumpers;
        // Every instance registers itself with the shared store here, before any derived
        // constructor body runs.
        UniqueItemStore.Instance.Register(this);
    }

    public bool Equals(DeviceDescriptor? other)
    {
        if (other == null)
            return false;

        if (ReferenceEquals(this, other))
            return true;

        // Only Id is compared, so descriptors with equal Ids but different names count as equal.
        return Id.Equals(other.Id);
    }

    public override bool Equals(object? obj)
    {
        if (obj is null)
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        if (obj is not DeviceDescriptor descriptor)
        {
            return false;
        }

        return Equals(descriptor);
    }

    public override int GetHashCode()
    {
        return Id.GetHashCode();
    }

    protected IList<DeviceConnection> GetConnection(
        IDevice device,
        BusType busType,
        ConnectionType connectionType,
        InputOutputIdentifier? deviceConnectionId,
        SystemDescriptor systemDescriptor)
    {
        // SlotNumber must be set; the ! does not check for null at run time.
        if (systemDescriptor.TryGetBus(busType, device.SlotNumber!.Value,
                out var busDescriptor))
        {
            var jumperMatrix =
                JumperMatrices.FirstOrDefault(jm => jm.Key == connectionType);

            if (!jumperMatrix.Equals(default(KeyValuePair<ConnectionType, JumperMatrix>)))
            {
                var connections = new List<DeviceConnection>();

                // A null deviceConnectionId keeps every group; otherwise only the group with that
                // identifier is kept. With groups A and B and id A, two jumperings in A give two
                // connections.
                foreach (var jumperGroup in jumperMatrix.Value.JumperGroups.Where(jg =>
                             deviceConnectionId == null || jg.InputOutputIdentifier.Equals(deviceConnectionId)))
                {
                    foreach (var jumpering in jumperGroup.GetPossibleConnections(busDescriptor))
                    {
                        connections.Add(new DeviceConnection(
                            new DeviceInputOutputIdentifier(device, jumperGroup.InputOutputIdentifier),
                            jumpering));
                    }
                }

                return connections;
            }
        }

        // A missing bus and a missing matrix both give this empty list.
        return Array.Empty<DeviceConnection>();
    }
}
