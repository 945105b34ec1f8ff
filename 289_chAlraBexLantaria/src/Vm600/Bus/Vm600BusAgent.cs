using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Bus;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Vm600.Vm600.Bus.InputOutputIdentifier;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration;
using ch.AlraBex.Lantaria.Mpc4g2.Bus;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.Relays;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.BooleanEntities;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Vm600.Bus;

/// <summary>
/// Extension methods on SystemUsage that wire RLC16 relays to MPC4 logical functions, along with
/// their red and status lines, and share input channel data. Every add path either completes or
/// rolls back what it created.
/// </summary>
public static class Vm600BusAgent
{
    #region Functions

    /// <summary>
    /// Check if relay exist.
    /// </summary>
    /// <param name="systemUsage">The system in which to do the search.</param>
    /// <param name="rlc16Relay"></param>
    /// <param name="inputLogicalFunction"></param>
    /// <param name="connectionUsage"></param>
    /// <returns><c>true</c> if the relay connection was found, otherwise <c>false</c>.</returns>
    public static bool TryFindRlcRelayConnection(this SystemUsage systemUsage, Rlc16Relay rlc16Relay,Mpc4g2LogicalFunction inputLogicalFunction, out ConnectionUsage connectionUsage)
    {
        // Relay ids below 1 are reported as not found, so the lookup never throws for them. Ids
        // above 16 still throw in GetRelayId.
        if (rlc16Relay.RelayId < 1)
        {
            connectionUsage = null;
            return false;
        }

        connectionUsage = BusAgent.FindConnection(systemUsage,
            ConnectionType.Relay,
            new DeviceInputOutputIdentifier(rlc16Relay.Device, GetRelayId(rlc16Relay.RelayId)),
            new DeviceInputOutputIdentifier(inputLogicalFunction.Device));

        return connectionUsage != null;
    }

    /// <summary>
    /// Try to find logical functions connected to the relay.
    /// </summary>
    /// <param name="systemUsage">The system in which to do the search.</param>
    /// <param name="rlc16Relay"></param>
    /// <param name="logicalFunctions"></param>
    /// <param name="connectionUsages"></param>
    /// <returns><c>true</c> if at least one logical function, otherwise <c>false</c>.</returns>
    public static bool TryFindRlcLogicalFunctionConnection(this SystemUsage systemUsage, Rlc16Relay rlc16Relay, IEnumerable<Mpc4g2LogicalFunction> logicalFunctions, out IList<ConnectionUsage> connectionUsages)
    {
        // The list is created even when the relay id is below 1, so callers always get an empty
        // list, never null.
        connectionUsages = new List<ConnectionUsage>();
        if (rlc16Relay.RelayId >= 1)
        {
            foreach (var logicalFunction in logicalFunctions)
            { 
                if (TryFindRlcRelayConnection(systemUsage, rlc16Relay, logicalFunction, out ConnectionUsage connectionUsage))
                {
                    connectionUsages.Add(connectionUsage);
                }
            }
        }
        // This is true when at least one of the given functions is wired to the relay.
        return connectionUsages.Any();
    }

    /// <summary>
    /// Attempts to add a relay to the system usage.
    /// </summary>
    /// <param name="systemUsage">The system in which to do the connection.</param>
    /// <param name="rlc16Relay"></param>
    /// <param name="inputLogicalFunction"></param>
    /// <param name="includeRedlineStatusLine"></param>
    /// <param name="connectionUsages"></param>
    /// <param name="busType"></param>
    /// <returns><c>true</c> if no connection issue. Otherwise returns <c>false</c>.</returns>
    public static bool TryConnectRlcRelay(this SystemUsage systemUsage, Rlc16Relay rlc16Relay, Mpc4g2LogicalFunction inputLogicalFunction, bool includeRedlineStatusLine, out IList<ConnectionUsage> connectionUsages, BusType? busType = null)
    {
        // This list holds everything made in this call, so it can be rolled back as a unit.
        var createdConnections = new List<ConnectionUsage>();
        
        //Relay Connection
        var relayConnectionSucceded = BusAgent.TryConnect(systemUsage,
            ConnectionType.Relay,
            new DeviceInputOutputIdentifier(rlc16Relay.Device, GetRelayId(rlc16Relay.RelayId)),
            new DeviceInputOutputIdentifier(inputLogicalFunction.Device),
            false,
            out ConnectionUsage relayConnectionUsage,
            busType);

        // The usage is recorded before the result is checked. On failure the list is thrown away
        // and the out value is null, so callers see no partial result.
        createdConnections.Add(relayConnectionUsage);

        if (relayConnectionSucceded)
        {
            // Redline/Status connection if needed
            if (includeRedlineStatusLine)
            {
                if (TryAddRedLineStatusLineForRelay(systemUsage, rlc16Relay.Device, inputLogicalFunction, out IList<ConnectionUsage> redLinestatusConnectionUsages))
                {
                    createdConnections.AddRange(redLinestatusConnectionUsages);
                    connectionUsages = createdConnections;
                    return true;
                }

                // This also closes the relay connection just made, so a relay is never left wired
                // without its red and status lines when they were asked for.
                CloseConnections(systemUsage, createdConnections);
                connectionUsages = null;
                return false;
            }

            connectionUsages = createdConnections;
            return true;
        }
        connectionUsages = null;
        return false;
    }

    /// <summary>
    /// Adds the redline and status line for an RLC.
    /// </summary>
    /// <param name="systemUsage">The system in which to do the connection.</param>
    /// <param name="device"></param>
    /// <param name="inputLogicalFunction"></param>
    /// <param name="createdConnections">The created connections.</param>
    /// <returns>
    ///   <c>true</c> if the status line has been added, otherwise <c>false</c>.
    /// </returns>
    public static bool TryAddRedLineStatusLineForRelay(this SystemUsage systemUsage, IDevice device, Mpc4g2LogicalFunction inputLogicalFunction, out IList<ConnectionUsage> createdConnections)
    {
        //RedLine connection
        var rlcRedlineIdentifier = new DeviceInputOutputIdentifier(device, Rlc16BusDefinition.RedLine);
        var mpc4RedlineIdentifier = new DeviceInputOutputIdentifier(inputLogicalFunction.Device, Mpc4g2BusDefinition.RedLine);

        var connectionUsage = BusAgent.FindConnection(systemUsage, ConnectionType.RedLine, rlcRedlineIdentifier, mpc4RedlineIdentifier, true);

        // An existing red line between these two cards counts as success and nothing new is
        // created. The status line is assumed to exist with it. The empty array, not null, lets
        // callers AddRange safely.
        if (connectionUsage != null)
        {
            createdConnections = Array.Empty<ConnectionUsage>();
            return true;
        }

        // The red line is connected as shared, so other relays of the same RLC can reuse it for
        // this MPC card.
        var redlineConnectionSucceded = TryConnectRedLine(systemUsage, rlcRedlineIdentifier, mpc4RedlineIdentifier,  out ConnectionUsage redLineConnectionUsage);

        if (!redlineConnectionSucceded)
        {
            createdConnections = null;
            return false;
        }

        List<ConnectionUsage> createdConnectionWrap = [];
        createdConnectionWrap.Add(redLineConnectionUsage);

        //Status connection
        var rlcStatusLineIdentifier = new DeviceInputOutputIdentifier(device, Rlc16BusDefinition.Status);
        // The MPC end of the status line has no specific input/output identifier. Only the RLC
        // side names its status pin.
        var mpc4StatusLineIdentifier = new DeviceInputOutputIdentifier(inputLogicalFunction.Device);

        // Here the status line is not shared. In the multi-function path it is connected as
        // shared.
        var statusLineSuccess = TryConnectStatusLine(systemUsage, rlcStatusLineIdentifier, mpc4StatusLineIdentifier, false,  out ConnectionUsage statusLineConnectionUsage);

        if (statusLineSuccess)
        {
            createdConnectionWrap.Add(statusLineConnectionUsage);
            createdConnections = createdConnectionWrap;
            return true;
        }

        // If the status line fails, the red line created just before is closed, so the pair is
        // added together or not at all.
        CloseConnections(systemUsage, createdConnectionWrap);
        createdConnections = null;
        return false;
    }

    /// <summary>
    /// Remove the connections between a relay and a logical function from the system usage.
    /// </summary>
    /// <param name="systemUsage">The system in which to do the disconnection.</param>
    /// <param name="rlc16Relay"></param>
    /// <param name="inputLogicalFunction"></param>
    /// <param name="removeRedlineStatusLine">true to remove the redline connection and status line if no other relay used it, false not to.</param>
    public static void RemoveRlcRelay(this SystemUsage systemUsage, Rlc16Relay rlc16Relay, Mpc4g2LogicalFunction inputLogicalFunction, bool removeRedlineStatusLine = true)
    {
        // The relay connection is searched for as not shared, which matches how TryConnectRlcRelay
        // creates it.
        var relayConnection = BusAgent.FindConnection(systemUsage,
                                        ConnectionType.Relay,
                                        new DeviceInputOutputIdentifier(rlc16Relay.Device, GetRelayId(rlc16Relay.RelayId)),
                                        new DeviceInputOutputIdentifier(inputLogicalFunction.Device), 
                                        false);

        // The relay link is removed first, so the search below no longer counts it.
        BusAgent.Disconnect(systemUsage, relayConnection);
        
        // Disconnect redline connection if no relay is performing this logical function anymore
        if (removeRedlineStatusLine)
        {
            // The RLC side has no relay id here, so any relay of this RLC still wired to the card
            // keeps the red and status lines alive. They are removed only when none is left.
            if (!BusAgent.FindConnections(systemUsage,
                    ConnectionType.Relay,
                    new DeviceInputOutputIdentifier(rlc16Relay.Device), 
                    new DeviceInputOutputIdentifier(inputLogicalFunction.Device)).Any())
            {
                RemoveRedLineStatusLineForRelay(systemUsage, rlc16Relay.Device, inputLogicalFunction);
            }
        }
    }

    /// <summary>
    /// Disconnect the connection between a RLC and a Mpc4 for redline and status line
    /// </summary>
    /// <param name="systemUsage">The system in which to do the disconnection.</param>
    /// <param name="device"></param>
    /// <param name="inputLogicalFunction"></param>
    public static void RemoveRedLineStatusLineForRelay(this SystemUsage systemUsage, IDevice device, Mpc4g2LogicalFunction inputLogicalFunction)
    {
        //RedLine connection
        var rlcRedlineIdentifier = new DeviceInputOutputIdentifier(device, Rlc16BusDefinition.RedLine);
        var mpc4RedlineIdentifier = new DeviceInputOutputIdentifier(inputLogicalFunction.Device, Mpc4g2BusDefinition.RedLine);
        // The red line is searched for as shared, which matches how TryConnectRedLine creates it.
        var redLineConnection = BusAgent.FindConnection(systemUsage, ConnectionType.RedLine, rlcRedlineIdentifier, mpc4RedlineIdentifier, true);

        if (redLineConnection != null)
        {
            BusAgent.Disconnect(systemUsage, redLineConnection);
        }

        var rlcStatusLineIdentifier = new DeviceInputOutputIdentifier(device, Rlc16BusDefinition.Status);
        var mpc4StatusLineIdentifier = new DeviceInputOutputIdentifier(inputLogicalFunction.Device);
        // The status line is searched for as not shared, which matches the single-function add
        // path.
        var statusLineConnection = BusAgent.FindConnection(systemUsage, ConnectionType.Status, rlcStatusLineIdentifier, mpc4StatusLineIdentifier, false);

        if (statusLineConnection != null)
        {
            BusAgent.Disconnect(systemUsage, statusLineConnection);
        }
    }

    public static IList<ConnectionUsage> GetAvailableDataConnections(this SystemUsage systemUsage,
        IInputChannel inputChannel,
        IEnumerable<ConnectionUsage> connectionsToExclude = null,
        BusType? busType = null)
    {
        // Tacho channels use the tacho connection type and every other channel uses data. The same
        // rule appears in each data-sharing method below.
        return BusAgent.GetAvailableConnections(systemUsage,
            inputChannel is ITachoInputChannel ? ConnectionType.TachoData : ConnectionType.Data,
            new DeviceInputOutputIdentifier(inputChannel.Device, InputOutputIdentifierRegistry.Instance.GetIdentifier(inputChannel)),
             null, false, busType, connectionsToExclude);
    }

    /// <summary>
    /// Finds the available connection between a given rlc and a certain set of mpc
    /// </summary>
    /// <param name="systemUsage">The system in which to do the search.</param>
    /// <param name="devices">List of Rack</param>
    /// <param name="connectionsToExclude"></param>
    /// <returns></returns>
    public static Dictionary<SystemBusLineDescriptor, List<ConnectionUsage>> GetAvailableStatusLineConnection(this SystemUsage systemUsage, IEnumerable<IDevice> devices
        , IEnumerable<ConnectionUsage> connectionsToExclude = null)  
    {
        // MPC identifiers carry no pin, while the RLC identifier names its status pin.
        var mpc4Identifiers = new List<DeviceInputOutputIdentifier>();
        // This stays null when no RLC device is passed, and the search then runs with no fixed RLC
        // end.
        DeviceInputOutputIdentifier rlcIdentifier = null;
        foreach (var device in devices)
        {
            if (device is Mpc4g2Device)
            {
                mpc4Identifiers.Add(new DeviceInputOutputIdentifier(device));
                continue;
            }
            
            if (device is Rlc16Device)
            {
                if (rlcIdentifier != null)
                {
                    // Only one RLC is allowed per query, because the status lines are matched
                    // against a single RLC status pin.
                    throw new InvalidOperationException("Multiple Rlc has been asked at the same time which is forbidden.");
                }

                rlcIdentifier = new DeviceInputOutputIdentifier(device, Rlc16BusDefinition.Status);
            }
        }
        
        var results = new Dictionary<SystemBusLineDescriptor, List<ConnectionUsage>>();
        foreach (var mpc4StatusLineId in mpc4Identifiers)
        {
            // The candidates are asked for as shared only when more than one MPC card takes part.
            // An RLC identifier that is still null is passed through as the other end.
            foreach (var availableStatus in BusAgent.GetAvailableConnections(systemUsage, ConnectionType.Status, mpc4StatusLineId, rlcIdentifier, mpc4Identifiers.Count > 1, null, connectionsToExclude))
            {
                // Single() throws unless the candidate uses exactly one bus line. That one line is
                // the dictionary key that groups the candidates from the different cards.
                var lines = availableStatus.GetUsedLines().Single();
                if (!results.TryGetValue(lines, out var current))
                {
                    current = new List<ConnectionUsage>();
                    results[lines] = current;
                }

                current.Add(availableStatus);
            }
        }

        // A status line is kept only if every MPC card offers it. For example, with 3 MPC cards a
        // line listed for only 2 of them is dropped.
        foreach (var item in results.Where(cs => cs.Value.Count != mpc4Identifiers.Count).ToArray())
        {
            results.Remove(item.Key);
        }
        
        return results;
    }
    
    public static Dictionary<SystemBusLineDescriptor, List<ConnectionUsage>> GetAvailableRedLineConnection(this SystemUsage systemUsage, IEnumerable<IDevice> devices, IEnumerable<ConnectionUsage> connectionsToExclude = null)
    {
        var rlcIdentifiers = new List<DeviceInputOutputIdentifier>();
        var mpc4Identifiers = new List<DeviceInputOutputIdentifier>();
        
        // Devices that are neither MPC nor RLC are ignored.
        foreach (var device in devices)
        {
            if (device is Mpc4g2Device)
            {
                mpc4Identifiers.Add(new DeviceInputOutputIdentifier(device, Mpc4g2BusDefinition.RedLine));
                continue;
            }

            if (device is Rlc16Device)
            {
                rlcIdentifiers.Add(new DeviceInputOutputIdentifier(device, Rlc16BusDefinition.RedLine));
            }
        }
        
        var results = new Dictionary<SystemBusLineDescriptor, List<ConnectionUsage>>();

        foreach (var rlcId in rlcIdentifiers)
        {
            foreach (var mpc4RedLineId in mpc4Identifiers)
            {
                // Red line candidates are always asked for as shared, because one red line links
                // the RLC to several MPC cards.
                foreach (var availableRedLine in BusAgent.GetAvailableConnections(systemUsage, ConnectionType.RedLine, mpc4RedLineId, rlcId, true, null, connectionsToExclude))
                {
                    // Single() throws unless the candidate uses exactly one bus line. That line is
                    // the key used to group the candidates from all pairs.
                    var eq = availableRedLine.GetUsedLines().Single();
                    if (!results.TryGetValue(eq, out var current))
                    {
                        current = new List<ConnectionUsage>();
                        results[eq] = current;
                    }
                    current.Add(availableRedLine);
                }
            }
        }

        // A red line is kept only if it is offered for every RLC/MPC pair, so every card can share
        // one line. For example, with 1 RLC and 3 MPC cards a line must appear 1 × 3 = 3 times to
        // stay.
        foreach (var item in results.Where(cs => cs.Value.Count != rlcIdentifiers.Count * mpc4Identifiers.Count).ToArray())
        {
            results.Remove(item.Key);
        }
        
        return results;
    }
    
    /// <summary>
    /// Gets the available relay connections for given Relay.
    /// </summary>
    /// <param name="systemUsage">The system in which to do the search.</param>
    /// <param name="rlc16Relay"></param>
    /// <param name="inputLogicalFunctions"></param>
    /// <param name="connectionUsages">List of connections already within System</param>
    /// <param name="busType">Type of the bus you want to find.</param>
    /// <returns>List of possible combination rlc mpc connections</returns>
    public static IEnumerable<Dictionary<IDevice, ConnectionUsage>> GetAvailableRelayConnections(this SystemUsage systemUsage, Rlc16Relay rlc16Relay, IEnumerable<Mpc4g2LogicalFunction> inputLogicalFunctions, IEnumerable<ConnectionUsage> connectionUsages, BusType? busType = null)
    {
        // This forwards to the private overload, which takes the bus type before the exclusions.
        return systemUsage.GetAvailableRelayConnections(rlc16Relay, inputLogicalFunctions, busType, connectionUsages); 
    }

    /// <summary>
    /// Returns the connection usage states of the input channel.
    /// </summary>
    /// <param name="systemUsage">The system in which to find the usages.</param>
    /// <param name="inputChannel"></param>
    /// <returns>The list of usage states of the input channel.</returns>
    public static IList<ConnectionUsage> GetPossibleConnections(this SystemUsage systemUsage, IInputChannel inputChannel)
    {
        return BusAgent.GetPossibleConnections(systemUsage,
            inputChannel is ITachoInputChannel ? ConnectionType.TachoData : ConnectionType.Data,
            new DeviceInputOutputIdentifier(inputChannel.Device, InputOutputIdentifierRegistry.Instance.GetIdentifier(inputChannel)), null, false);
    }

    /// <summary>
    /// Returns the connection usage states of the the device for the given inputOutput
    /// </summary>
    /// <param name="systemUsage">The system in which to find the usages.</param>
    /// <param name="isTachoData"></param>
    /// <param name="device"></param>
    /// <param name="inputOutputIdentifier"></param>
    /// <returns>The list of usage states of the input channel.</returns>
    public static IList<ConnectionUsage> GetPossibleDataConnections(this SystemUsage systemUsage, bool isTachoData, IDevice device, InputOutputIdentifier inputOutputIdentifier)
    {
        return BusAgent.GetPossibleConnections(systemUsage,
            isTachoData ? ConnectionType.TachoData : ConnectionType.Data,
            new DeviceInputOutputIdentifier(device, inputOutputIdentifier), 
            null, false);
    }
    
    /// <summary>
    /// Tries finds the relay sources.
    /// </summary>
    /// <param name="relayConnection"></param>
    /// <param name="relay"></param>
    /// <param name="inputLogicalFunctions"></param>
    /// <returns><c>true</c> if relays where found; otherwise, <c>false</c>.</returns>
    public static bool TryFindRelaySource(this ConnectionUsage relayConnection, out Rlc16Relay relay,
        out IEnumerable<Mpc4g2LogicalFunction> inputLogicalFunctions)
    {
        // Only relay connections are accepted. Any other type is an argument error, not a false
        // result.
        if (relayConnection.ConnectionType != ConnectionType.Relay)
        {
            throw new ArgumentOutOfRangeException(nameof(relayConnection));
        }

        // The relay may be stored on either side of the connection, so side A is checked first and
        // then side B.
        Rlc16Device rlc16;
        //Case relay is in A (IN)
        if (relayConnection.ConnectionA.DeviceInputOutputIdentifier.Device is Rlc16Device connectionA)
        {
            rlc16 = connectionA;
            relay = GetRelay(rlc16, relayConnection.ConnectionA.DeviceInputOutputIdentifier.InputOutputIdentifier);
        }
        // Case relay is in B (IN)
        else if (relayConnection.ConnectionB?.DeviceInputOutputIdentifier?.Device is Rlc16Device connectionB)
        {
            rlc16 = connectionB;
            relay = GetRelay(rlc16, relayConnection.ConnectionB.DeviceInputOutputIdentifier.InputOutputIdentifier);
        }
        else
        {
            relay = null;
            inputLogicalFunctions = null;
            return false;
        }
        
        // If one function
        if (relay.Input is Mpc4g2LogicalFunctionBooleanEntity booleanEntity)
        {
            inputLogicalFunctions = [booleanEntity.LogicalFunction];

            return true;
        }

        // If multiple function
        if (relay.Input is Rlc16LogicalFunctionBooleanEntity multiBooleanEntity)
        {
            inputLogicalFunctions = multiBooleanEntity.LogicalFunction.InputBooleanEntities
                .Select(b => b.LogicalFunction)
                .ToArray();
            return true;
        }

        // If the relay input is neither kind, there is no source and both outputs are null.
        inputLogicalFunctions = null;
        return false;
    }
    
    /// <summary>
    /// Try to add a multi logical function input to a relay.
    /// </summary>
    /// <param name="systemUsage">The system in which to do the connection.</param>
    /// <param name="rlc16Relay"></param>
    /// <param name="inputLogicalFunctions"></param>
    /// <param name="includeRedlineStatusLine"></param>
    /// <param name="usedConnections"></param>
    /// <param name="busType"></param>
    /// <returns><c>true</c> if no connection issue. Otherwise returns <c>false</c>.</returns>
    public static bool TryAddLogicalFunction(this SystemUsage systemUsage, Rlc16Relay rlc16Relay, IEnumerable<Mpc4g2LogicalFunction> inputLogicalFunctions, bool includeRedlineStatusLine, out IEnumerable<ConnectionUsage> usedConnections, BusType? busType = null)
    {
        // Two or more functions are required. A single function goes through TryConnectRlcRelay.
        if (inputLogicalFunctions.Count() <= 1)
        {
            throw new ArgumentOutOfRangeException(nameof(inputLogicalFunctions), "For single logical function use the dedicated methode.");
        }

        if (inputLogicalFunctions.Count() != inputLogicalFunctions.Select(lf => lf.Device).Count())
        {
            throw new ArgumentOutOfRangeException(nameof(inputLogicalFunctions), "Duplicated device found.");
        }

        // Each function must sit on a different device, because one MPC card cannot feed the same
        // relay through two inputs.
        if (inputLogicalFunctions.GroupBy(l => l.Device).Any(g => g.Count() > 1))
        {
            throw new ArgumentOutOfRangeException(nameof(inputLogicalFunctions), "A logical function cannot have it's output connected to 2 or more inputs.");
        }

        // Avoid specific connection treatment for the several input for an RLC16 and no idea how to manage it in a clean way
        // We already know that if there is at least two functions, the first one can be replaced by multi logical function.
        // So if others are not possible, no need to go further.
        // Logic from the generic one has been kept for future evolution.
        var connections = systemUsage.GetAvailableRelayConnections(rlc16Relay, inputLogicalFunctions, busType).FirstOrDefault();

        if (connections == null)
        {
            usedConnections = null;
            return false;
        }
        
        List<ConnectionUsage> createdConnections = [];

        // The connections are made one by one. If any step fails, the ones already made are
        // disconnected, so a failed call leaves no partial relay wiring behind.
        foreach (var connection in connections.Values)
        {
            if (BusAgent.TryConnect(systemUsage, connection))
            {
                createdConnections.Add(connection);
            }
            else
            {
                CloseConnections(systemUsage, createdConnections);
                usedConnections = null;
                return false;
            }
        }

        // The red and status lines are added only after all relay connections succeed. If they
        // fail, the relay connections made here are rolled back as well.
        if (includeRedlineStatusLine)
        {
            if (TryAddRedLineStatusLineForLogicalFunction(systemUsage, rlc16Relay.Device, inputLogicalFunctions, out IEnumerable<ConnectionUsage> readLineUsedConnections))
            {
                createdConnections.AddRange(readLineUsedConnections);
            }
            else
            {
                CloseConnections(systemUsage, createdConnections);
                usedConnections = null;
                return false;
            }
        }

        usedConnections = createdConnections;
        return true;
    }

    /// <summary>
    /// Finds the available relay connections for a given RLC16 Relay
    /// </summary>
    /// <param name="systemUsage">The system in which to do the search.</param>
    /// <param name="rlc16Relay"></param>
    /// <param name="inputLogicalFunctions"></param>
    /// <param name="busType">A certain Line that the system must use</param>
    /// <param name="connectionsToExclude"></param>
    /// <returns>List of possible combination Logical function entity/ Rlc16 Relay</returns>
    private static IEnumerable<Dictionary<IDevice, ConnectionUsage>> GetAvailableRelayConnections(this SystemUsage systemUsage, Rlc16Relay rlc16Relay, IEnumerable<Mpc4g2LogicalFunction> inputLogicalFunctions, BusType? busType = null, IEnumerable<ConnectionUsage> connectionsToExclude = null)
    {
        // The RLC end is the specific relay output, so each relay of an RLC is a separate endpoint
        // for matching.
        var rlc16RelayId = new DeviceInputOutputIdentifier(rlc16Relay.Device, GetRelayId(rlc16Relay.RelayId)); // RLC relays needs to be a different equipment to be able to combine
        // Candidates are asked for as shared only when more than one function takes part. That
        // lets several MPC cards drive the same relay over one line.
        var availableConnectionsPerFunction = inputLogicalFunctions
            .Select(lf => new DeviceInputOutputIdentifier(lf.Device))
            .ToDictionary(lf => lf, lf => BusAgent.GetAvailableConnections(systemUsage, ConnectionType.Relay, lf, rlc16RelayId, inputLogicalFunctions.Count() > 1, busType, connectionsToExclude));

        var results = new List<Dictionary<IDevice, ConnectionUsage>>();

        // The first function anchors each combination. Its candidates are taken one by one, and
        // every other function must offer a candidate on exactly the same lines.
        var firstConnectionsSets = availableConnectionsPerFunction.First();

        // First search potential connections
        foreach (var firstConnection in firstConnectionsSets.Value)
        {
            var currentResult = new Dictionary<IDevice, ConnectionUsage>();

            // Then for each other input, search for the one using the same lines
            foreach (var extraConnectionSet in availableConnectionsPerFunction.Skip(1))
            {
                ConnectionUsage correspond = null;
                foreach (var extraConnection in extraConnectionSet.Value)
                {
                    // ContentEquals compares the set of lines used, so two connections match when
                    // they sit on the same bus lines.
                    if (extraConnection.GetUsedLines().ContentEquals(firstConnection.GetUsedLines()))
                    {
                        correspond = extraConnection;
                        break;
                    }
                }
                
                // If no connection uses the same lines, this combination is not possible
                if (correspond == null)
                {
                    // Once one function has no match, the rest are not checked. The count test
                    // below then rejects this anchor.
                    break;
                }
                
                currentResult.Add(extraConnectionSet.Key.Device, correspond);
            }

            // If all corresponding connections has been found add the first one and save it.
            if (currentResult.Count == availableConnectionsPerFunction.Count - 1)
            {
                currentResult.Add(firstConnectionsSets.Key.Device, firstConnection);
                results.Add(currentResult);
            }
        }

        return results;
    }

    /// <summary>
    /// Returns the bus connected device for a given connection (should be two )
    /// </summary>
    /// <param name="connectionUsage"></param>
    /// <returns></returns>
    public static IEnumerable<IDevice> GetBusConnectedDevices(this ConnectionUsage connectionUsage)
    {
        // The HashSet drops duplicates, because the same device shows up in several connections of
        // one bus line.
        var devices = new HashSet<IDevice>();
        foreach (var conn in connectionUsage.SystemBusLineUsage.Connections)
        {
            // Either end of a connection may be missing. Missing ends are skipped.
            var device = conn.ConnectionA?.DeviceInputOutputIdentifier?.Device;
            if(device != null)
                devices.Add(device);
            device = conn.ConnectionB?.DeviceInputOutputIdentifier?.Device;
            if (device != null)
                devices.Add(device);
        }

        return devices;
    }

    /// <summary>
    /// Try to connects red line and status line for logical functions
    /// </summary>
    /// <param name="systemUsage">The system in which to do the search.</param>
    /// <param name="device"></param>
    /// <param name="inputLogicalFunctions"></param>
    /// <param name="usedConnections">List of connections that have been successfully established</param>
    /// <returns>True if status connection has been done or already established</returns>
    /// <exception cref="ArgumentOutOfRangeException"></exception>
    public static bool TryAddRedLineStatusLineForLogicalFunction(this SystemUsage systemUsage, IDevice device, IEnumerable<Mpc4g2LogicalFunction> inputLogicalFunctions, out IEnumerable<ConnectionUsage> usedConnections)
    {
        // Only sets of two or more functions are allowed. The single case uses
        // TryAddRedLineStatusLineForRelay.
        if (inputLogicalFunctions.Count() < 2)
        {
            throw new ArgumentOutOfRangeException(nameof(inputLogicalFunctions), "Only multiple function are to be connected with red line and status line.");
        }

        var createdConnections = new List<ConnectionUsage>();

        // Red lines
        var rlcRedLine = new DeviceInputOutputIdentifier(device, Rlc16BusDefinition.RedLine);
        // All red lines are handled before any status line. Lines that already exist are skipped
        // and are left out of the returned list, so a rollback never removes them.
        foreach (var function in inputLogicalFunctions)
        {
            var mpcRedLine = new DeviceInputOutputIdentifier(function.Device, Mpc4g2BusDefinition.RedLine);

            var alreadyExisting = BusAgent.FindConnection(systemUsage, ConnectionType.RedLine, rlcRedLine, mpcRedLine, true);

            // if the connection has not been found that mean not established
            if (alreadyExisting == null)
            {
                var redLineConnectionSucceded = TryConnectRedLine(systemUsage, rlcRedLine, mpcRedLine, out ConnectionUsage redLineConnectionUsage);

                if (redLineConnectionSucceded)
                {
                    createdConnections.Add(redLineConnectionUsage);
                }
                else
                {
                    // Only the connections made in this call are closed. Lines that existed before
                    // stay in place.
                    CloseConnections(systemUsage, createdConnections);
                    usedConnections = null;
                    return false;
                }
            }
        }

        // Status line
        var rlcStatusLine = new DeviceInputOutputIdentifier(device, Rlc16BusDefinition.Status);
        foreach (var function in inputLogicalFunctions)
        {
            var mpcStatusLine = new DeviceInputOutputIdentifier(function.Device);

            var alreadyExisting = BusAgent.FindConnection(systemUsage, ConnectionType.Status, rlcStatusLine, mpcStatusLine, false);

            // if the connection has not been found that mean not established
            if (alreadyExisting == null)
            {
                // Status lines are shared here, because several MPC cards report to the same RLC
                // status pin.
                var statusSucceded = TryConnectStatusLine(systemUsage, rlcStatusLine, mpcStatusLine, true, out ConnectionUsage statusLineConnectionUsage);

                if (statusSucceded)
                {
                    createdConnections.Add(statusLineConnectionUsage);
                }
                else
                {
                    // The rollback also closes the red lines made in the first loop, so no partial
                    // set is left.
                    CloseConnections(systemUsage, createdConnections);
                    usedConnections = null;
                    return false;
                }
            }
        }

        usedConnections = createdConnections;

        return true;
    }

    /// <summary>
    /// Removes the connections between a relay and some logical functions from the system usage.
    /// </summary>
    /// <param name="systemUsage">The system in which to do the disconnection.</param>
    /// <param name="rlc16Relay"></param>
    /// <param name="inputLogicalFunctions"></param>
    /// <param name="removeRedlineStatusLine">true to remove the redline connection and status line if no other relay used it, false not to.</param>
    public static void RemoveLogicalFunction(this SystemUsage systemUsage, Rlc16Relay rlc16Relay, IEnumerable<Mpc4g2LogicalFunction> inputLogicalFunctions, bool removeRedlineStatusLine = true)
    {
        var rlc16RelayId = new DeviceInputOutputIdentifier(rlc16Relay.Device, GetRelayId(rlc16Relay.RelayId));
        foreach (var function in inputLogicalFunctions)
        {
            var mpcId = new DeviceInputOutputIdentifier(function.Device);
            // The search is for a shared connection, matching how the multi-function relay
            // candidates were asked for.
            var connection = BusAgent.FindConnection(systemUsage, ConnectionType.Relay, rlc16RelayId, mpcId, true);

            if (connection != null)
            {
                BusAgent.Disconnect(systemUsage, connection);
            }
        }

        if (removeRedlineStatusLine)
        {
            // This runs after the relay links are removed, so the usage check in the callee sees
            // the state after disconnection.
            RemoveRedLineStatusLineForLogicalFunction(systemUsage, rlc16Relay, inputLogicalFunctions, true);
        }
    }

    /// <summary>
    /// Remove red line and status line for logical functions free from relays usage
    /// </summary>
    /// <param name="systemUsage">The system in which to do the disconnection.</param>
    /// <param name="rlc16Relay"></param>
    /// <param name="inputLogicalFunctions"></param>
    /// <param name="onlyIfRelaysAreNotUsingIt">true to only remove red line and status line if no other relay used it, false to remove unconditionally it.</param>
    public static void RemoveRedLineStatusLineForLogicalFunction(this SystemUsage systemUsage, Rlc16Relay rlc16Relay, IEnumerable<Mpc4g2LogicalFunction> inputLogicalFunctions, bool onlyIfRelaysAreNotUsingIt = false)
    {
        var rlc16RelayId = new DeviceInputOutputIdentifier(rlc16Relay.Device, GetRelayId(rlc16Relay.RelayId));
        foreach (var function in inputLogicalFunctions)
        {
            var mpcId = new DeviceInputOutputIdentifier(function.Device);

            // When false, the status and red lines are removed for every function given, whatever
            // relays still use them.
            if (onlyIfRelaysAreNotUsingIt)
            {
                // Unlike the single-function removal, this checks only this one relay id of the
                // RLC. Another relay of the same RLC driving the card does not keep the lines
                // here.
                if (BusAgent.FindConnections(systemUsage, ConnectionType.Relay, rlc16RelayId, mpcId).Any())
                {
                    continue;
                }
            }

            // The status line comes off before the red line, the reverse of the order in which
            // they are added.
            var rlc16StatusLineId = new DeviceInputOutputIdentifier(rlc16Relay.Device, Rlc16BusDefinition.Status);

            var statusLineConnection = BusAgent.FindConnection(systemUsage, ConnectionType.Status, rlc16StatusLineId, mpcId);

            if (statusLineConnection != null)
            {
                BusAgent.Disconnect(systemUsage, statusLineConnection);
            }

            var rlc16RedLineId = new DeviceInputOutputIdentifier(rlc16Relay.Device, Rlc16BusDefinition.RedLine);
            var redLineConnection = BusAgent.FindConnection(systemUsage, ConnectionType.RedLine, rlc16RedLineId, mpcId);

            if (redLineConnection != null)
            {
                BusAgent.Disconnect(systemUsage, redLineConnection);
            }
        }
    }

    /// <summary>
    /// Add data share with the given <see cref="IInputChannel"/>
    /// </summary>
    /// <param name="systemUsage">The system in which to add the data share.</param>
    /// <param name="inputChannel"></param>
    /// <param name="connection"></param>
    public static bool TryAddDataSharing(this SystemUsage systemUsage, IInputChannel inputChannel, out ConnectionUsage connection)
    {
        // The identifier comes from the shared registry, so add, find and remove all resolve the
        // same endpoint for a channel.
        var inputIdentifier = InputOutputIdentifierRegistry.Instance.GetIdentifier(inputChannel);

        // The bus type is not given here, so the choice is left to BusAgent.
        return BusAgent.TryConnect(systemUsage,
            inputChannel is ITachoInputChannel ? ConnectionType.TachoData : ConnectionType.Data,
            new DeviceInputOutputIdentifier(inputChannel.Device, inputIdentifier),
            null,
            false, out connection);
    }

    /// <summary>
    /// Remove data sharing with the given <see cref="IInputChannel"/>
    /// </summary>
    /// <param name="systemUsage">The system in which to remove the data share.</param>
    /// <param name="inputChannel"></param>
    public static void RemoveDataSharing(this SystemUsage systemUsage, IInputChannel inputChannel)
    {
        var inputIdentifier = InputOutputIdentifierRegistry.Instance.GetIdentifier(inputChannel);
        var connectionUsage = BusAgent.FindConnection(systemUsage,
            inputChannel is ITachoInputChannel ? ConnectionType.TachoData : ConnectionType.Data,
            new DeviceInputOutputIdentifier(inputChannel.Device, inputIdentifier), null, false);

        BusAgent.Disconnect(systemUsage, connectionUsage);
    }

    /// <summary>
    /// Determines if the input channel has connections in the given <see cref="SystemUsage"/>
    /// </summary>
    /// <param name="systemUsage">The system to examine.</param>
    /// <param name="inputChannel"></param>
    /// <param name="connectionUsage"></param>
    /// <returns></returns>
    public static bool TryGetConnection(this SystemUsage systemUsage, IInputChannel inputChannel, out ConnectionUsage connectionUsage)
    {
        var inputIdentifier = InputOutputIdentifierRegistry.Instance.GetIdentifier(inputChannel);
        connectionUsage = BusAgent.FindConnection(systemUsage,
            inputChannel is ITachoInputChannel ? ConnectionType.TachoData : ConnectionType.Data,
            new DeviceInputOutputIdentifier(inputChannel.Device, inputIdentifier), null, false);
        return connectionUsage != null;
    }

    /// <summary>
    /// Determines if the input channel has connections in the given <see cref="SystemUsage"/>
    /// </summary>
    /// <param name="systemUsage">The system to examine.</param>
    /// <param name="inputChannel"></param>
    /// <returns></returns>
    public static bool HasConnections(this SystemUsage systemUsage, IInputChannel inputChannel)
    {
        // This is true when the channel already shares its data on the bus.
        return systemUsage.TryGetConnection(inputChannel, out _);
    }

    /// <summary>
    /// Connections are disconnected in list order. An empty list does nothing.
    /// </summary>
    private static void CloseConnections(this SystemUsage systemUsage, IEnumerable<ConnectionUsage> connectionUsages)
    {
        foreach (var connectionUsage in connectionUsages)
        {
            BusAgent.Disconnect(systemUsage, connectionUsage);
        }
    }

    /// <summary>
    /// This is a thin wrapper, so the status line type and sharing flag are set in one place.
    /// </summary>
    private static bool TryConnectStatusLine(this SystemUsage systemUsage, DeviceInputOutputIdentifier rlcRelayIdentifier,
        DeviceInputOutputIdentifier statusIdentifier, bool sharedConnection,  out ConnectionUsage connectionUsage)
    {
        var result =
            BusAgent.TryConnect(systemUsage, ConnectionType.Status, rlcRelayIdentifier, statusIdentifier, sharedConnection,  out connectionUsage);
        return result;
    }

    /// <summary>
    /// Red lines are always connected as shared.
    /// </summary>
    private static bool TryConnectRedLine(this SystemUsage systemUsage,
        DeviceInputOutputIdentifier rlcRedLineIdentifier, DeviceInputOutputIdentifier mpc4RedLineIdentifier, out ConnectionUsage redLineConnectionUsage)
    {
        var result =
            BusAgent.TryConnect(systemUsage, ConnectionType.RedLine, rlcRedLineIdentifier,
                mpc4RedLineIdentifier, true,  out redLineConnectionUsage);
        return result;
    }

    /// <summary>
    /// Relay numbers are 1-based and map to Relay01..Relay16. Any other value throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    private static InputOutputIdentifier GetRelayId(int relayId)
    {
        switch (relayId)
        {
            default:
                throw new ArgumentOutOfRangeException(nameof(relayId), $"RelayId {relayId} cannot be processed.");
            case 1:
                return Rlc16BusDefinition.Relay01;
            case 2:
                return Rlc16BusDefinition.Relay02;
            case 3:
                return Rlc16BusDefinition.Relay03;
            case 4:
                return Rlc16BusDefinition.Relay04;
            case 5:
                return Rlc16BusDefinition.Relay05;
            case 6:
                return Rlc16BusDefinition.Relay06;
            case 7:
                return Rlc16BusDefinition.Relay07;
            case 8:
                return Rlc16BusDefinition.Relay08;
            case 9:
                return Rlc16BusDefinition.Relay09;
            case 10:
                return Rlc16BusDefinition.Relay10;
            case 11:
                return Rlc16BusDefinition.Relay11;
            case 12:
                return Rlc16BusDefinition.Relay12;
            case 13:
                return Rlc16BusDefinition.Relay13;
            case 14:
                return Rlc16BusDefinition.Relay14;
            case 15:
                return Rlc16BusDefinition.Relay15;
            case 16:
                return Rlc16BusDefinition.Relay16;
        }
    }

    /// <summary>
    /// This is the inverse of GetRelayId. Relay number n sits at index n - 1. For example, Relay05
    /// is element 4.
    /// </summary>
    private static Rlc16Relay GetRelay(Rlc16Device rlc16, InputOutputIdentifier relayId)
    {
        IRlc16Relay relay;
        if (relayId.Equals(Rlc16BusDefinition.Relay01))
        {
            relay = rlc16.Relays.GetElementAt(0).Object;
        }
        else if (relayId.Equals(Rlc16BusDefinition.Relay02))
        {
            relay = rlc16.Relays.GetElementAt(1).Object;
        }
        else if (relayId.Equals(Rlc16BusDefinition.Relay03))
        {
            relay = rlc16.Relays.GetElementAt(2).Object;
        }
        else if (relayId.Equals(Rlc16BusDefinition.Relay04))
        {
            relay = rlc16.Relays.GetElementAt(3).Object;
        }
        else if (relayId.Equals(Rlc16BusDefinition.Relay05))
        {
            relay = rlc16.Relays.GetElementAt(4).Object;
        }
        else if (relayId.Equals(Rlc16BusDefinition.Relay06))
        {
            relay = rlc16.Relays.GetElementAt(5).Object;
        }
        else if (relayId.Equals(Rlc16BusDefinition.Relay07))
        {
            relay = rlc16.Relays.GetElementAt(6).Object;
        }
        else if (relayId.Equals(Rlc16BusDefinition.Relay08))
        {
            relay = rlc16.Relays.GetElementAt(7).Object;
        }
        else if (relayId.Equals(Rlc16BusDefinition.Relay09))
        {
            relay = rlc16.Relays.GetElementAt(8).Object;
        }
        else if (relayId.Equals(Rlc16BusDefinition.Relay10))
        {
            relay = rlc16.Relays.GetElementAt(9).Object;
        }
        else if (relayId.Equals(Rlc16BusDefinition.Relay11))
        {
            relay = rlc16.Relays.GetElementAt(10).Object;
        }
        else if (relayId.Equals(Rlc16BusDefinition.Relay12))
        {
            relay = rlc16.Relays.GetElementAt(11).Object;
        }
        else if (relayId.Equals(Rlc16BusDefinition.Relay13))
        {
            relay = rlc16.Relays.GetElementAt(12).Object;
        }
        else if (relayId.Equals(Rlc16BusDefinition.Relay14))
        {
            relay = rlc16.Relays.GetElementAt(13).Object;
        }
        else if (relayId.Equals(Rlc16BusDefinition.Relay15))
        {
            relay = rlc16.Relays.GetElementAt(14).Object;
        }
        else if (relayId.Equals(Rlc16BusDefinition.Relay16))
        {
            relay = rlc16.Relays.GetElementAt(15).Object;
        }
        else
        {
            throw new ArgumentOutOfRangeException(nameof(relayId), "Unknown relayid.");
        }

        // The relay is cast to the concrete type. A relay of another IRlc16Relay type comes back
        // as null.
        return relay as Rlc16Relay;
    }
    #endregion
}
