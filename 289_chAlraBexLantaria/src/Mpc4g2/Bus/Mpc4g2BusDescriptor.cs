/*
 * Describes how an MPC4G2 bus device connects for each ConnectionType. A fixed table pairs each of
 * five connection types with a jumper matrix from Mpc4g2BusDefinition. GetConnections sends a
 * request for one type to a private helper, which picks a BusType and passes it to the inherited
 * GetConnection. Relay is the only type that queries two bus types and merges the results.
 * Subclasses only supply an id and a name.
 */
#nullable disable
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Mpc4g2.Bus;

public abstract class Mpc4g2BusDescriptor : DeviceDescriptor
{
    /// <summary>
    /// Equals the 5 that the constructor passes as the base's third argument, but that call uses
    /// the literal rather than this constant.
    /// </summary>
    public const int DEVICE_PRIORITY = 5;

    /// <summary>
    /// Its keys are the same five types that GetConnections accepts. AuxiliaryData is paired with
    /// the tacho matrix rather than a matrix of its own name.
    /// </summary>
    public override IDictionary<ConnectionType, JumperMatrix> JumperMatrices { get; } = new Dictionary<ConnectionType, JumperMatrix>
    {
        {
            ConnectionType.Data,
            Mpc4g2BusDefinition.DataJumperMatrix
        },
        {
            ConnectionType.Relay,
            Mpc4g2BusDefinition.RelayJumperMatrix
        },
        {
            ConnectionType.RedLine,
            Mpc4g2BusDefinition.RedlineJumperMatrix
        },
        {
            ConnectionType.Status,
            Mpc4g2BusDefinition.StatusJumperMatrix
        },
        {
            ConnectionType.AuxiliaryData,
            Mpc4g2BusDefinition.TachoJumperMatrix
        }
    };

    /// <summary>
    /// Protected, so only subclasses create it, each with its own fixed id and name. It passes 5
    /// and the shared Mpc4g2BusDefinition.Jumpers to DeviceDescriptor.
    /// </summary>
    protected Mpc4g2BusDescriptor(Guid id, string name)
        : base(id, name, 5, Mpc4g2BusDefinition.Jumpers)
    {
    }

    public override IList<DeviceConnection> GetConnections(IDevice device, ConnectionType connectionType, InputOutputIdentifier deviceConnectionId, SystemDescriptor systemDescriptor)
    {
        // Each known type maps to exactly one helper. Any other value, including an undefined enum
        // cast, throws ArgumentOutOfRangeException naming connectionType.
        return connectionType switch
        {
            ConnectionType.Data => GetDataConnections(device, deviceConnectionId, systemDescriptor), 
            ConnectionType.Relay => GetRelayConnections(device, deviceConnectionId, systemDescriptor), 
            ConnectionType.RedLine => GetRedLineConnections(device, deviceConnectionId, systemDescriptor), 
            ConnectionType.Status => GetStateLineConnections(device, deviceConnectionId, systemDescriptor), 
            ConnectionType.AuxiliaryData => GetAuxiliaryDataConnections(device, deviceConnectionId, systemDescriptor), 
            _ => throw new ArgumentOutOfRangeException("connectionType", connectionType, null), 
        };
    }

    private IList<DeviceConnection> GetDataConnections(IDevice device, InputOutputIdentifier deviceConnectionId, SystemDescriptor systemDescriptor)
    {
        return GetConnection(device, BusType.Standard, ConnectionType.Data, deviceConnectionId, systemDescriptor);
    }

    private IList<DeviceConnection> GetAuxiliaryDataConnections(IDevice device, InputOutputIdentifier deviceConnectionId, SystemDescriptor systemDescriptor)
    {
        // Auxiliary data is looked up on the Group bus, while data, red line and status use the
        // Standard bus.
        return GetConnection(device, BusType.Group, ConnectionType.AuxiliaryData, deviceConnectionId, systemDescriptor);
    }

    private IList<DeviceConnection> GetRelayConnections(IDevice device, InputOutputIdentifier deviceConnectionId, SystemDescriptor systemDescriptor)
    {
        List<DeviceConnection> list = new List<DeviceConnection>();
        // Ethernet connections come first in the merged list, then Standard ones. Nothing here
        // removes entries that appear in both.
        list.AddRange(GetConnection(device, BusType.Ethernet, ConnectionType.Relay, deviceConnectionId, systemDescriptor));
        list.AddRange(GetConnection(device, BusType.Standard, ConnectionType.Relay, deviceConnectionId, systemDescriptor));
        return list;
    }

    private IList<DeviceConnection> GetRedLineConnections(IDevice device, InputOutputIdentifier deviceConnectionId, SystemDescriptor systemDescriptor)
    {
        return GetConnection(device, BusType.Standard, ConnectionType.RedLine, deviceConnectionId, systemDescriptor);
    }

    private IList<DeviceConnection> GetStateLineConnections(IDevice device, InputOutputIdentifier deviceConnectionId, SystemDescriptor systemDescriptor)
    {
        return GetConnection(device, BusType.Standard, ConnectionType.Status, deviceConnectionId, systemDescriptor);
    }
}
