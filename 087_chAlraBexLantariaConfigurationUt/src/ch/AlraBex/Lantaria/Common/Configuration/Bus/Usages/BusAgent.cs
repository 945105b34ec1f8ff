/*
 * Extension methods that find, check, apply and undo bus connections between device inputs/outputs
 * inside a SystemUsage. Candidate connections come from each device's DeviceDescriptor in
 * BusRegistry, and two-sided candidates are paired when both sides use the same bus lines.
 * Availability is checked as jumper checks on side A, then side B, then bus line occupancy; an
 * optional exclusion list lets a caller re-check as if those connections were gone. Connecting
 * adds the ConnectionUsage to every bus line it uses, books its jumpers on each side's DeviceUsage
 * and adds it to systemUsage.Connections; Disconnect undoes the same three steps. Booking and
 * jumper checks look up each side's DeviceUsage, so devices are added through AddDevice before
 * they are connected.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Collections;

namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages
{
    public static class BusAgent
    {
        /// <summary>
        /// try to connect a given device/inputoutput to another input output with sublayer specified
        /// </summary>
        /// <param name="systemDescriptor"></param>
        /// <param name="connectionType"> Connection type </param>
        /// <param name="fromDevice"> Device Input Output Identifier from </param>
        /// <param name="toDevice"> Device Input Output Identifier to, could be null in case of the bal capture connection </param>
        /// <param name="sharedConnection"> True if it's a connection used in a shared way </param>
        /// <returns>The possible connections for the system</returns>
        public static IList<ConnectionUsage> GetPossibleConnections(
            this SystemDescriptor systemDescriptor, ConnectionType connectionType, DeviceInputOutputIdentifier fromDevice,
            DeviceInputOutputIdentifier toDevice, bool sharedConnection)
        {
            // fromDevice must not be null; GetDeviceDescriptor throws ArgumentOutOfRangeException
            // when BusRegistry does not know the device.
            var fromDeviceNDescriptor = (device: fromDevice, deviceDescriptor: GetDeviceDescriptor(fromDevice.Device));
            // The right side starts as a pair of nulls, so a request without toDevice runs through
            // the same left/right code with an empty right side.
            var ioDeviceNDescriptor =
                (device: (DeviceInputOutputIdentifier) null, deviceDescriptor: (DeviceDescriptor) null);
            if (toDevice != null)
            {
                ioDeviceNDescriptor = (device: toDevice, deviceDescriptor: GetDeviceDescriptor(toDevice.Device));
            }

            // The side with the higher or equal Priority becomes the left side, and ties keep
            // fromDevice on the left; with no toDevice, from is always left. Example: from
            // priority 1 and to priority 3 give fromIsLeft false, so toDevice's descriptor
            // produces the A-side candidates.
            var fromIsLeft = ioDeviceNDescriptor.device == null ||
                             fromDeviceNDescriptor.deviceDescriptor.Priority >=
                             ioDeviceNDescriptor.deviceDescriptor.Priority;

            var possibleConnectionLeft = fromIsLeft
                ? fromDeviceNDescriptor
                : ioDeviceNDescriptor;

            var possibleConnectionRight = fromIsLeft
                ? ioDeviceNDescriptor
                : fromDeviceNDescriptor;

            // The left side's descriptor lists its candidate connections for this type and
            // input/output, using the system descriptor.
            var possibleConnectionsA = possibleConnectionLeft.deviceDescriptor.GetConnections(
                possibleConnectionLeft.device.Device, connectionType,
                possibleConnectionLeft.device.InputOutputIdentifier, systemDescriptor);

            // Two-sided request: the right side's candidates are listed the same way and then
            // matched against the left side's.
            if (possibleConnectionRight.device != null)
            {
                var possibleConnectionsB = possibleConnectionRight.deviceDescriptor.GetConnections(
                    possibleConnectionRight.device.Device, connectionType,
                    possibleConnectionRight.device.InputOutputIdentifier,
                    systemDescriptor);

                var buildConnections = new List<ConnectionUsage>();

                // Every left candidate is tried against every right candidate, so one left
                // candidate can yield several pairs. ConnectionA is the left, higher-priority
                // side, which is not necessarily fromDevice.
                foreach (DeviceConnection devicePossibleConnectionLeft in possibleConnectionsA)
                {
                    foreach (DeviceConnection devicePossibleConnectionRight in possibleConnectionsB)
                    {
                        //We trick the equals method by comparing the ordered bus line in order to find similar connection in reverse way
                        if (devicePossibleConnectionLeft.GetUsedLines()
                            .ContentEquals(devicePossibleConnectionRight.GetUsedLines()))
                        {
                            // The same sharedConnection flag is applied to both sides of the pair.
                            buildConnections.Add(new ConnectionUsage(devicePossibleConnectionLeft,
                                devicePossibleConnectionRight, sharedConnection));
                        }
                    }
                }

                // Empty when no left/right pair uses the same lines.
                return buildConnections;
            }

            // One-sided request: each left candidate becomes a usage whose ConnectionB is null.
            return possibleConnectionsA.Select(cc => new ConnectionUsage(cc, null, sharedConnection)).ToList();
        }

        /// <summary>
        /// Get the available connections in a system usage according to some criterias. 
        /// </summary>
        /// <param name="systemUsage"></param>
        /// <param name="connectionType"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="sharedConnection"></param>
        /// <param name="busType"></param>
        /// <param name="connectionsToExclude"></param>
        /// <returns></returns>
        public static IList<ConnectionUsage> GetAvailableConnections(this SystemUsage systemUsage,
            ConnectionType connectionType,
            DeviceInputOutputIdentifier from,
            DeviceInputOutputIdentifier to,
            bool sharedConnection,
            BusType? busType, IEnumerable<ConnectionUsage> connectionsToExclude = null)
        {
            // Starts from every candidate the descriptors allow, without looking at what is
            // already connected, then filters by the current usage.
            var availableConnections =
                GetPossibleConnections(systemUsage.Descriptor, connectionType, from, to, sharedConnection);

         
                // Keeps a candidate only if it is available (taking connectionsToExclude into
                // account) and, when busType is set, only if ConnectionA's bus has that type;
                // ConnectionB's bus type is not checked. Candidate order is kept, and TryConnect
                // takes the first element.
                return availableConnections.Where(c =>
                {
                    if (IsConnectionAvailable(systemUsage, c, connectionsToExclude))
                    {
                        if (busType.HasValue)
                        {
                            return busType == c.ConnectionA.Connection.BusDescriptor.BusType;
                        }
                        
                        return true;
                    }

                    return false;
                }).ToList();
        }

        /// <summary>
        /// Lists candidates from the usage's system descriptor only; current bookings and occupied
        /// lines are ignored.
        /// </summary>
        public static IList<ConnectionUsage> GetPossibleConnections(this SystemUsage systemUsage,
            ConnectionType connectionType,
            DeviceInputOutputIdentifier from,
            DeviceInputOutputIdentifier to,
            bool sharedConnection)
        {
            return systemUsage.Descriptor.GetPossibleConnections(connectionType, from, to, sharedConnection);
        }
        
        /// <summary>
        /// Check if a connection is available or not
        /// </summary>
        /// <param name="systemUsage">Current usage</param>
        /// <param name="connection">The connection usage , embedding the two sides of the connection and the description of the specific bus line</param>
        /// <param name="connectionToExclude"> exclude a given connection from the calculation</param>
        /// <returns></returns>
        public static bool IsConnectionAvailable(this SystemUsage systemUsage, ConnectionUsage connection,
            IEnumerable<ConnectionUsage> connectionToExclude = null)
        {
            // Side A's jumpers are checked first, then side B's if present, then the bus lines;
            // the first failure returns false.
            if (!systemUsage.CheckJumpersAvailability(connection.ConnectionA, connection.SharedConnection,
                connectionToExclude))
            {
                return false;
            }

            if (connection.ConnectionB != null)
            {
                if (!systemUsage.CheckJumpersAvailability(connection.ConnectionB, connection.SharedConnection,
                    connectionToExclude))
                {
                    return false;
                }
            }

            // Both sides' jumpers allow the connection, so the bus lines decide.
            return systemUsage.CheckBusAvailable(connection, connectionToExclude);
        }

        /// <summary>
        /// Try to connect with the given scenario. 
        /// </summary>
        /// <param name="systemUsage"> system usage active </param>
        /// <param name="connectionType"> type of connection </param>
        /// <param name="from"> from connection point </param>
        /// <param name="to">to device that should be connected or null if it's a balanced connection</param>
        /// <param name="sharedConnection">if the connection is shared</param>
        /// <param name="connection"> Will contain the connection object that is possible built, otherwise recovery parameter is null </param>
        /// <param name="busType">Forced bus type</param>
        /// <returns></returns>
        public static bool TryConnect(this SystemUsage systemUsage,
            ConnectionType connectionType,
            DeviceInputOutputIdentifier from,
            DeviceInputOutputIdentifier to, bool sharedConnection, out ConnectionUsage connection,BusType? busType = null)
        {
            // connection stays null whenever false is returned.
            connection = null;
            var availableConnections =
                GetAvailableConnections(systemUsage, connectionType, from, to, sharedConnection,busType);
            if (!availableConnections.Any()) return false;

            // The first available candidate wins, in the order GetPossibleConnections produced
            // them.
            connection = availableConnections.First();

            // Lines and jumpers are booked before the usage is added to systemUsage.Connections.
            systemUsage.Connect(connection);
            systemUsage.RegisterConnection(connection);

            return true;
        }

        /// <summary>
        /// Connect with connection usage 
        /// </summary>
        /// <param name="systemUsage"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public static bool TryConnect(this SystemUsage systemUsage, ConnectionUsage connection)
        {
            // Availability is checked here with no exclusions, so any connection already occupying
            // a needed line or jumper counts.
            if (connection == null) throw new System.ArgumentNullException(nameof(connection));
            if (!systemUsage.IsConnectionAvailable(connection)) return false;

            systemUsage.Connect(connection);
            systemUsage.RegisterConnection(connection);
            return true;
        }

        /// <summary>
        /// Disconnect the connection from the system usage and remove the connection registered inside the system usage element. 
        /// </summary>
        /// <param name="systemUsage"></param>
        /// <param name="connection"></param>
        public static void Disconnect(this SystemUsage systemUsage, ConnectionUsage connection)
        {
            // For each bus line used, the one line usage matching the descriptor loses this
            // connection; Single throws if that descriptor does not match exactly one line.
            // Jumpers on both sides are then released and the usage is unregistered.
            foreach (SystemBusLineDescriptor systemBusLineDescriptor in connection.GetUsedLines())
            {
                systemUsage.Buses[systemBusLineDescriptor.BusDescriptor].Lines
                    .Single(ld =>
                        ld.Descriptor
                            .Equals(systemBusLineDescriptor))
                    .Connections.Remove(connection);
            }

            systemUsage.ResetJumpers(connection.ConnectionA);

            if (connection.ConnectionB != null)
            {
                systemUsage.ResetJumpers(connection.ConnectionB);
            }

            systemUsage.UnregisterConnection(connection);
        }
     
        /// <summary>
        /// Add device to the system usage
        /// </summary>
        /// <param name="systemUsage"></param>
        /// <param name="device"></param>
        public static void AddDevice(this SystemUsage systemUsage, IDevice device)
        {
            // The device must be known to BusRegistry (ArgumentOutOfRangeException otherwise), and
            // a device with the same Id must not already be present (InvalidOperationException).
            if (!BusRegistry.Instance.TryGetDeviceDescriptor(device, out var deviceDescriptor))
            {
                throw new System.ArgumentOutOfRangeException(nameof(device),
                    "The device is not presented in the current system description");
            }
        
            if (systemUsage.DeviceUsages.GetDeviceUsage(device) != null)
            {
                throw new System.InvalidOperationException("Duplicated device");
            }

            systemUsage.DeviceUsages.Add(new DeviceUsage(device, deviceDescriptor));
        }

        /// <summary>
        /// Remove device from the system usage
        /// </summary>
        /// <param name="systemUsage"></param>
        /// <param name="device"></param>
        /// <exception cref="System.InvalidOperationException"></exception>
        public static void RemoveDevice(this SystemUsage systemUsage, IDevice device)
        {
            // Lookup is by device Id, the same match AddDevice uses for duplicates.
            var deviceUsage = systemUsage.DeviceUsages.GetDeviceUsage(device);
            if (deviceUsage == null)
            {
                throw new System.InvalidOperationException("No such device");
            }

            // Connections are looked up by the device's slot and copied with ToList first, because
            // each Disconnect changes the registered connections while the loop runs. The
            // DeviceUsage is removed only after all its connections are gone.
            foreach (ConnectionUsage connection in systemUsage.GetDevicesConnections(device.SlotNumber.Value).ToList())
            {
                systemUsage.Disconnect(connection);
            }

            systemUsage.DeviceUsages.Remove(deviceUsage);
        }

        /// <summary>
        /// Find a connection inside the system usage
        /// </summary>
        /// <param name="systemUsage"></param>
        /// <param name="connectionType"></param>
        /// <param name="deviceInputOutputIdentifierA"></param>
        /// <param name="deviceInputOutputIdentifierB"></param>
        /// <param name="sharedConnection">null if it doesn't matter :)</param>
        /// <returns></returns>
        public static ConnectionUsage FindConnection(this SystemUsage systemUsage,
            ConnectionType connectionType,
            DeviceInputOutputIdentifier deviceInputOutputIdentifierA,
            DeviceInputOutputIdentifier deviceInputOutputIdentifierB, bool? sharedConnection = null)
        {
            // Returns null when FindConnections finds nothing.
            return systemUsage
                .FindConnections(connectionType, deviceInputOutputIdentifierA, deviceInputOutputIdentifierB,
                    sharedConnection)
                .FirstOrDefault();
        }
        
        public static IList<ConnectionUsage> FindConnections(this SystemUsage systemUsage,
            ConnectionType connectionType,
            DeviceInputOutputIdentifier deviceInputOutputIdentifierA,
            DeviceInputOutputIdentifier deviceInputOutputIdentifierB, bool? sharedConnection = null)
        {
            // Only connections on device A's slot are searched. The match works in either
            // direction (A–B or B–A). Passing null for B finds one-sided connections, since
            // Equals(null, null) is true. A null sharedConnection matches both shared and unshared
            // usages.
            var connections = systemUsage.GetDevicesConnections(deviceInputOutputIdentifierA.Device.SlotNumber.Value);
            if (connections.Any())
            {
                return connections
                    .Where(cu => cu.ConnectionType == connectionType
                                 && (sharedConnection == null || cu.SharedConnection == sharedConnection))
                    .Where(c =>
                        (c.ConnectionA.DeviceInputOutputIdentifier.Equals(deviceInputOutputIdentifierA) &&
                         Equals(c.ConnectionB?.DeviceInputOutputIdentifier, deviceInputOutputIdentifierB)) || (
                            Equals(c.ConnectionA.DeviceInputOutputIdentifier, deviceInputOutputIdentifierB) &&
                            Equals(c.ConnectionB?.DeviceInputOutputIdentifier, deviceInputOutputIdentifierA)))
                    .ToList();
            }

            // Returns an empty array when the slot has no connections at all.
            return new ConnectionUsage[] { };
        }

        public static DeviceUsage GetDeviceUsage(this LantariaObservableCollection<DeviceUsage> deviceUsage,
            IDevice device)
        {
            // Matches by Id rather than by reference and returns the first match, or null if none.
            return deviceUsage
                .FirstOrDefault(du => du.Device.Id == device.Id);
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException instead of returning null, so callers can use the
        /// descriptor directly.
        /// </summary>
        private static DeviceDescriptor GetDeviceDescriptor(IDevice device)
        {
            if (BusRegistry.Instance.TryGetDeviceDescriptor(device, out DeviceDescriptor deviceDescriptor))
            {
                return deviceDescriptor;
            }

            throw new System.ArgumentOutOfRangeException(nameof(device), "No such device");
        }

        private static void Connect(this SystemUsage systemUsage, ConnectionUsage connection)
        {
            // The same ConnectionUsage object is added to every line it uses. Single throws if a
            // descriptor matches zero or several lines of that bus.
            foreach (SystemBusLineDescriptor systemBusLineDescriptor in connection.GetUsedLines())
            {
                systemUsage.Buses[systemBusLineDescriptor.BusDescriptor].Lines
                    .Single(ld =>
                        ld.Descriptor
                            .Equals(systemBusLineDescriptor))
                    .Connections.Add(connection);
            }

            // Each side books its own jumpers on its own device's usage.
            systemUsage.BookConnection(connection.ConnectionA);

            if (connection.ConnectionB != null)
            {
                systemUsage.BookConnection(connection.ConnectionB);
            }
        }

        /// <summary>
        /// Book module connection
        /// </summary>
        /// <param name="systemUsage"></param>
        /// <param name="deviceConnection"></param>
        private static void BookConnection(this SystemUsage systemUsage, DeviceConnection deviceConnection)
        {
            // The device must already have a DeviceUsage in DeviceUsages for the booking to reach
            // it.
            systemUsage.DeviceUsages.GetDeviceUsage(deviceConnection.DeviceInputOutputIdentifier.Device)
                .BookConnection(deviceConnection.Connection);
        }

        private static void ResetJumpers(this SystemUsage systemUsage, DeviceConnection deviceConnection)
        {
            // Releases the jumpers that BookConnection set for this side, on the same device
            // usage.
            systemUsage.DeviceUsages.GetDeviceUsage(deviceConnection.DeviceInputOutputIdentifier.Device)
                .ReleaseConnection(deviceConnection.Connection);
        }

        /// <summary>
        /// Check bus availability
        /// </summary>
        /// <param name="systemUsage"></param>
        /// <param name="connectionUsage"></param>
        /// <param name="connectionsToExclude"></param>
        /// <returns></returns>
        private static bool CheckBusAvailable(this SystemUsage systemUsage,
            ConnectionUsage connectionUsage,
            IEnumerable<ConnectionUsage> connectionsToExclude = null)
        {
            // Every line the candidate would use must pass; the first conflict returns false.
            foreach (SystemBusLineDescriptor systemBusLineDescriptor in connectionUsage.GetUsedLines())
            {
                SystemBusLineUsage systemBusLineUsage =
                    systemUsage.Buses[systemBusLineDescriptor.BusDescriptor].Lines.Single(ld =>
                        ld.Descriptor
                            .Equals(systemBusLineDescriptor));
                // An empty line is free.
                if (!systemBusLineUsage.IsEmpty)
                {
                    if (connectionsToExclude != null)
                    {
                        // If every connection on the line is in connectionsToExclude, the line is
                        // treated as free. Example: the line holds only X and X is excluded, so it
                        // continues to the next line.
                        if (!systemBusLineUsage.Connections.Any(c => !connectionsToExclude.Contains(c)))
                        {
                            continue;
                        }
                    }

                    // Sharing is judged against the first connection on the line. The line is
                    // refused unless both that connection and the candidate are shared.
                    ConnectionUsage currentConnection = systemBusLineUsage.Connections.First();
                    if (!connectionUsage.SharedConnection || !currentConnection.SharedConnection)
                    {
                        return false;
                    }

                    //perform checks for Sharing
                    if (connectionUsage.ConnectionType != currentConnection.ConnectionType)
                    {
                        //can't shared two different types
                        return false;
                    }

                    // Sharing also needs the same device on the A sides, or the same device on the
                    // B sides; two one-sided usages (both B null) count as the same. Example:
                    // existing A on D1, candidate A on D2, both B null, so it passes.
                    if (!Equals(currentConnection.ConnectionA.DeviceInputOutputIdentifier
                                    .Device, connectionUsage.ConnectionA
                                    .DeviceInputOutputIdentifier.Device) &&
                        !Equals(
                            currentConnection.ConnectionB?.DeviceInputOutputIdentifier
                                ?.Device, connectionUsage.ConnectionB?.DeviceInputOutputIdentifier
                                ?.Device))
                    {
                        return false;
                    }
                }
            }

            // No line refused the candidate.
            return true;
        }

        private static bool CheckJumpersAvailability(this SystemUsage systemUsage, DeviceConnection deviceConnection,
            bool sharedConnection,
            IEnumerable<ConnectionUsage> connectionsToExclude = null)
        {
            // Jumper settings of excluded connections that touch this device are collected, so
            // jumpers they hold are not treated as conflicts.
            List<JumperConfiguration> excludedConfiguration = new List<JumperConfiguration>();
            if (connectionsToExclude != null)
            {
                foreach (var connectionUsage in connectionsToExclude)
                {
                    // Skips excluded connections where neither side is on this device.
                    if (!deviceConnection.DeviceInputOutputIdentifier.Device.Equals(connectionUsage.ConnectionA.DeviceInputOutputIdentifier.Device)
                        && !deviceConnection.DeviceInputOutputIdentifier.Device.Equals(connectionUsage.ConnectionB?.DeviceInputOutputIdentifier?.Device))
                    {
                        continue;
                    }

                    excludedConfiguration.AddRange(connectionUsage.ConnectionA.Connection.JumperConfigurations);
                    if (connectionUsage.ConnectionB != null)
                    {
                        excludedConfiguration.AddRange(connectionUsage.ConnectionB.Connection.JumperConfigurations);
                    }
                }
            }
         
            // Takes the device's descriptor for its jumper matrices and its usage for the current
            // jumper states; a device unknown to the registry throws here.
            DeviceDescriptor deviceDescriptor = GetDeviceDescriptor(deviceConnection.DeviceInputOutputIdentifier.Device);
            DeviceUsage deviceUsage =
                systemUsage.DeviceUsages.GetDeviceUsage(deviceConnection.DeviceInputOutputIdentifier.Device);

            // With no jumper matrix for this connection type, the device sets no jumper limits and
            // the side is available.
            if (deviceDescriptor.JumperMatrices.TryGetValue(deviceConnection.Connection.ConnectionType,
                out var jumperMatrices))
            {
                // Only groups that contain at least one jumper this connection would set are
                // checked, but every jumper in such a group is inspected, including ones this
                // connection does not set.
                foreach (JumperGroup jumperGroup in jumperMatrices.JumperGroups.Where(
                             jg => deviceConnection.Connection.JumperConfigurations.Any(
                                 jc => jg.Jumpers.Contains(jc.Jumper))))
                {
                    foreach (Jumper jumper in jumperGroup.Jumpers)
                    {
                        var jumperUsage = deviceUsage.JumperUsages[jumper];

                        // A jumper blocks when it is set, its configuration serves this connection
                        // type, and the configuration does not belong to an excluded connection.
                        if (!jumperUsage.IsEmpty && jumperUsage.Configuration.ConnectionTypes
                                .Contains(deviceConnection.Connection.ConnectionType) &&
                            !excludedConfiguration.Contains(jumperUsage.Configuration))
                        {
                            if (!sharedConnection)
                            {
                                // A not shared connection is currently using our jumper. Discard this configuration....
                                return false;
                            }

                            if (deviceConnection.Connection.JumperConfigurations.All(jc => !jc.Jumper.Equals(jumper)))
                            {
                                // The shared connection uses another jumper... Discard this configuration.
                                return false;
                            }

                            // We are searching a configuration for a shared connection that is make the configuration already in use so we are
                            // looking for another shared connection that uses our jumpers... (i.e. other connections).
                            if (systemUsage.GetDevicesConnections(
                                        deviceConnection.DeviceInputOutputIdentifier.Device.SlotNumber.Value).
                                    FirstOrDefault(c => c.SharedConnection &&
                                                        (c.ConnectionA.Connection.JumperConfigurations.Any(
                                                            jc => jc.Jumper.Equals(jumper))
                                                         || (c.ConnectionB != null && c.ConnectionB.Connection
                                                             .JumperConfigurations.Any(jc => jc.Jumper.Equals(jumper))))) ==
                                null)
                            {
                                // Reached when no shared connection on this device's slot uses the
                                // busy jumper, so the jumper cannot be shared.
                                return false;
                            }
                        }
                    }
                }
            }

            // No jumper in the relevant groups blocks this side.
            return true;
        }

        private static void RegisterConnection(this SystemUsage systemUsage, ConnectionUsage connection)
        {
            // Called after Connect has booked lines and jumpers; UnregisterConnection is its
            // counterpart in Disconnect.
            systemUsage.Connections.Add(connection);
        }

        private static void UnregisterConnection(this SystemUsage systemUsage, ConnectionUsage connection)
        {
            systemUsage.Connections.Remove(connection);
        }
    }
}
