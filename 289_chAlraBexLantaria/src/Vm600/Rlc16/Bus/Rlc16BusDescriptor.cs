/*
 * Resolves the connections a device has on the Rlc16 bus, using a fixed jumper setup from
 * Rlc16BusDefinition. GetConnections picks a bus and connection type from the requested connection
 * type and passes the device, identifier and system descriptor to the inherited GetConnection.
 * Relay lines are looked up on both the raw bus and the OC bus. Red line and status lines are
 * looked up on the OC bus alone.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Vm600.Rlc16.Bus;

/// <summary>
/// Describes Rlc16 bus and its connections.
/// </summary>
public abstract class Rlc16BusDescriptor : DeviceDescriptor
{
    /// <summary>
    /// Gives each of the three handled connection types its own jumper matrix, matching the three
    /// cases in GetConnections.
    /// </summary>
    public override IDictionary<ConnectionType, JumperMatrix> JumperMatrices { get; } = new Dictionary<ConnectionType, JumperMatrix>
    {
        {ConnectionType.Relay, Rlc16BusDefinition.RelayJumperMatrix},
        {ConnectionType.RedLine, Rlc16BusDefinition.RedlineJumperMatrix},
        {ConnectionType.Status, Rlc16BusDefinition.StatusJumperMatrix}
    };

    /// <summary>
    /// Every descriptor built from this class hands the same Rlc16BusDefinition jumper set to the
    /// base class, whatever its id or name.
    /// </summary>
    public Rlc16BusDescriptor(Guid id, string name, int devicePriority)
        : base(id, name, devicePriority, Rlc16BusDefinition.Jumpers) { }


    public override IList<DeviceConnection> GetConnections(IDevice device, ConnectionType connectionType, InputOutputIdentifier deviceConnectionId, SystemDescriptor systemDescriptor)
    {
        switch (connectionType)
        {
            case ConnectionType.Relay:
                return GetRelayConnections(device, deviceConnectionId, systemDescriptor);
            case ConnectionType.RedLine:
                return GetRedLineConnections(device, deviceConnectionId, systemDescriptor);
            case ConnectionType.Status:
                return GetStateLineConnections(device, deviceConnectionId, systemDescriptor);
            default:
                // Any other connection type is an error here rather than giving an empty list.
                throw new ArgumentOutOfRangeException(nameof(connectionType), connectionType, null);
        }
    }


    /// <summary>
    /// The result lists the raw bus connections first, then the OC bus ones, so callers see them in
    /// that order.
    /// </summary>
    private IList<DeviceConnection> GetRelayConnections(IDevice device, InputOutputIdentifier deviceConnectionId, SystemDescriptor systemDescriptor)
    {
        List<DeviceConnection> connections = new List<DeviceConnection>();

        connections.AddRange(GetConnection(device, BusType.RawBus, ConnectionType.Relay, deviceConnectionId, systemDescriptor));
        connections.AddRange(GetConnection(device, BusType.OcBus, ConnectionType.Relay, deviceConnectionId, systemDescriptor));

        return connections;
    }

    private IList<DeviceConnection> GetRedLineConnections(IDevice device, InputOutputIdentifier deviceConnectionId, SystemDescriptor systemDescriptor)
    {
        return GetConnection(device, BusType.OcBus, ConnectionType.RedLine, deviceConnectionId, systemDescriptor);
    }

    /// <summary>
    /// Status lines are looked up on the OC bus like red lines, but they are passed through as the
    /// Status connection type.
    /// </summary>
    private IList<DeviceConnection> GetStateLineConnections(IDevice device, InputOutputIdentifier deviceConnectionId, SystemDescriptor systemDescriptor)
    {
        return GetConnection(device, BusType.OcBus, ConnectionType.Status, deviceConnectionId, systemDescriptor);
    }
}
