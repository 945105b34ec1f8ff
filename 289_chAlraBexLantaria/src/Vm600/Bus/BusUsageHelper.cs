/*
 * Keeps a rack's system bus usage in step with edits to RLC16 relays and logical functions and to
 * MPC4 cards, by calling Vm600BusAgent and BusAgent on the rack's SystemBusUsage. A relay whose
 * input is an Mpc4g2 logical function output is registered on its own. A relay driven by an RLC16
 * logical function is registered with the set of Mpc4g2 functions that feed that function's
 * operation gate, but only when that set has two or more members. Each public entry point works
 * out the old and new input sets, removes the old registration and adds the new one. The Try
 * methods return false when the agent refuses an addition, and several of them first restore the
 * usage that was removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configuration.Rlc16;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using Vm600Rack = ch.AlraBex.Lantaria.Vm600.Configuration.Vm600Rack;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.Relays;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.BooleanEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Bus
{
    public static class BusUsageHelper
    {
        #region Public methods

        /// <summary>
        /// Handles two kinds of new connection: an MPC4 input gate wired to an operation gate that
        /// already reaches the output gate, or an operation gate with at least one assigned input
        /// wired to the output gate. Any other connection leaves the bus usage as it is and returns
        /// true.
        /// </summary>
        public static bool TryUpdateBusUsageAfterNewRlc16LogicalFunctionConnection(Rlc16LogicalFunction rlc16LogicalFunction, LogicalFunctionGate gateFrom, LogicalFunctionGate gateTo)
        {
            //Connection between input gate and operation gate
            if (gateFrom is LogicalFunctionInputGate inputGate && inputGate.BooleanEntity is Mpc4g2LogicalFunctionBooleanEntity booleanEntity 
                && gateTo is ILogicalFunctionOperationGate 
                && gateTo.OutputConnectors.Any(c => c.ConnectedTo is LogicalFunctionOutputGate))
            {
                // For example, if inputs A and B already reach the output and C is wired in, {A,B}
                // is removed and {A,B,C} is added for each relay driven by this function. Union
                // drops C if it is already in the set.
                var newConnectedMpc4LogicalFunction = booleanEntity.LogicalFunction;
                var connectedInputLogicalFunctions = GetConnectedInputLogicalFunctions(rlc16LogicalFunction, true);
                return TryUpdateBusUsage(rlc16LogicalFunction, connectedInputLogicalFunctions.Union(new[] { newConnectedMpc4LogicalFunction }), connectedInputLogicalFunctions);
            }

            //Connection between operation gate and output gate
            if (gateFrom is ILogicalFunctionOperationGate 
                && gateFrom.InputGates.Any(g => g.BooleanEntity != null)
                && gateTo is LogicalFunctionOutputGate)
            {
                // The output gate may not be linked yet, so the inputs are collected without
                // requiring an output connection. No combined registration existed before this
                // connection, so nothing is removed.
                var connectedInputLogicalFunctions = GetConnectedInputLogicalFunctions(rlc16LogicalFunction);    
                return TryUpdateBusUsage(rlc16LogicalFunction, connectedInputLogicalFunctions, Enumerable.Empty<Mpc4g2LogicalFunction>());
            }

            return true;
        }
        
        /// <summary>
        /// Swaps a relay's bus usage from its current Input to newRelayInput. If the new input is
        /// refused, the usage for the current input is registered again and false is returned.
        /// </summary>
        public static bool TryUpdateBusUsageForNewRlc16RelayInput(Rlc16Relay rlc16Relay, IBooleanEntity newRelayInput)
        {
            // The old usage has to be released before the new one is tried, or both could hold bus
            // resources while the agent checks capacity.
            RemoveSystemBusUsageForCurrentInput(rlc16Relay);

            if (newRelayInput is null)
                return true;

            if (TryAddSystemBusUsageForRelayInput(rlc16Relay, newRelayInput))
                return true;

            // The relay's Input still holds the old value here, so this restores the usage removed
            // above. Its result is ignored because the method already reports failure.
            if (rlc16Relay.Input is not null)
                TryAddSystemBusUsageForRelayInput(rlc16Relay, rlc16Relay.Input);
            
            return false;
        }

        /// <summary>
        /// A relay with no input needs no usage. Otherwise the usage for its copied input is
        /// registered as if the input had just been chosen.
        /// </summary>
        public static bool TryUpdateBusUsageForPastedRlc16Relay(Rlc16Relay rlc16Relay)
        {
            return rlc16Relay.Input is null || TryAddSystemBusUsageForRelayInput(rlc16Relay, rlc16Relay.Input);
        }


        /// <summary>
        /// Called when an input gate's Mpc4g2 entity changes. It matters only when the gate feeds
        /// an operation gate, and the full update also needs that gate to reach the output.
        /// </summary>
        public static bool TryUpdateBusUsageAfterNewRlc16LogicalFunctionInputSelection(Rlc16LogicalFunction rlc16LogicalFunction, LogicalFunctionInputGate inputGate, Mpc4g2LogicalFunctionBooleanEntity inputBooleanEntity)
        {               
            //Return if the input gate is not connected to an operation gate
            if (!inputGate.OutputConnectors.Any(c => c.ConnectedTo is ILogicalFunctionOperationGate))
                return true;
 
            var connectedInputLogicalFunctions = GetConnectedInputLogicalFunctions(rlc16LogicalFunction, true);
            // This is a list copy, not a lazy sequence, so Remove and Add below don't change the
            // removal set. Remove drops only the first occurrence of the gate's current function.
            var logicalFunctionsToAdd = new List<Mpc4g2LogicalFunction>(connectedInputLogicalFunctions);
            if (inputGate.BooleanEntity is Mpc4g2LogicalFunctionBooleanEntity booleanEntity)
                logicalFunctionsToAdd.Remove(booleanEntity.LogicalFunction);

            // A null selection only removes. For example, with connected {A,B}, the gate holding B
            // and C selected, {A,B} is replaced by {A,C}; with null selected the new set is {A},
            // which TryUpdateBusUsage treats as needing no registration.
            if (inputBooleanEntity is not null)
                logicalFunctionsToAdd.Add(inputBooleanEntity.LogicalFunction);

            return TryUpdateBusUsage(rlc16LogicalFunction, logicalFunctionsToAdd, connectedInputLogicalFunctions);
        }

        /// <summary>
        /// Recomputes each driven relay's combined usage after connectors or gates are deleted from
        /// the logical function's diagram. The connected set is read before the deletion is applied
        /// to it.
        /// </summary>
        public static void UpdateBusUsageOnRlc16LogicalFunctionDeletingItems(Rlc16LogicalFunction rlc16LogicalFunction, IEnumerable<LogicalFunctionConnector> removedConnectors, IEnumerable<LogicalFunctionGate> removedGates)
        {
            var connectedInputLogicalFunctions = GetConnectedInputLogicalFunctions(rlc16LogicalFunction, true);
            
            if (!connectedInputLogicalFunctions.Any())
                return;

            var systemUsage = rlc16LogicalFunction.Device.Rack.SystemBusUsage;
            // Returns an empty set when an operation gate or the link to the output gate is among
            // the deleted items.
            var remainingInputLogicalFunctions = GetRemainingInputLogicalFunctions(connectedInputLogicalFunctions, removedConnectors, removedGates);

            foreach (var rlcRelay in GetRlcRelaysConnectedToLogicalFunction(rlc16LogicalFunction))
            {
                // The old set is removed for every driven relay. It is re-added, with the inputs
                // that remain, only when two or more are left.
                Vm600BusAgent.RemoveLogicalFunction(systemUsage, rlcRelay, connectedInputLogicalFunctions);
                if (remainingInputLogicalFunctions.Count() > 1)
                {
                    var requireRedLineAndStatusLine = remainingInputLogicalFunctions.Any(f => f.Device.RequireRedLineAndStatusLine);
                    Vm600BusAgent.TryAddLogicalFunction(systemUsage, rlcRelay, remainingInputLogicalFunctions, requireRedLineAndStatusLine, out _);
                }
            }
        }

        /// <summary>
        /// Updates usage after previousValue is cleared from an input gate that feeds an operation
        /// gate wired to the output gate. previousValue must not be null, because its
        /// LogicalFunction is read below.
        /// </summary>
        public static void UpdateBusUsageAfterRlc16LogicalFunctionConnectedInputRemoved(Rlc16LogicalFunction rlc16LogicalFunction, LogicalFunctionInputGate inputGate, Mpc4g2LogicalFunctionBooleanEntity previousValue)
        {
            //Return if input gate is not connected to operation gate
            if(!inputGate.OutputConnectors.Any(c => c.ConnectedTo is ILogicalFunctionOperationGate outputGate && outputGate.OutputConnectors.Any(orC => orC.ConnectedTo is LogicalFunctionOutputGate)))
                return;

            // The current set no longer contains previousValue, so it is joined back in to rebuild
            // the set that was registered. For example, with now {A,B} and previous C, {A,B,C} is
            // removed and {A,B} is added.
            var connectedInputLogicalFunctions = GetConnectedInputLogicalFunctions(rlc16LogicalFunction, true);
            if (!connectedInputLogicalFunctions.Any())
                return;

            var systemUsage = rlc16LogicalFunction.Device?.Rack?.SystemBusUsage;
            if (systemUsage is null)
                return;

            var previousMpc4LogicalFunction = previousValue.LogicalFunction;
            var previousInputLogicalFunctionList = connectedInputLogicalFunctions.Union(new[] { previousMpc4LogicalFunction });
            foreach (var rlcRelay in GetRlcRelaysConnectedToLogicalFunction(rlc16LogicalFunction))
            {
                // A set with one member was never registered, so it is not removed.
                if (previousInputLogicalFunctionList.Count() > 1)
                    Vm600BusAgent.RemoveLogicalFunction(systemUsage, rlcRelay, previousInputLogicalFunctionList);

                if (connectedInputLogicalFunctions.Count() > 1)
                {
                    var requireRedLineAndStatusLine = connectedInputLogicalFunctions.Any(f => f.Device.RequireRedLineAndStatusLine);
                    Vm600BusAgent.TryAddLogicalFunction(systemUsage, rlcRelay, connectedInputLogicalFunctions, requireRedLineAndStatusLine, out _);
                }
            }
        }

        /// <summary>
        /// Releases the usage of a relay being deleted, according to its input type. A null input
        /// or any other input type is ignored.
        /// </summary>
        public static void UpdateBusUsageOnRlc16RelayRemoving(Rlc16Relay rlc16Relay)
        {
            switch (rlc16Relay.Input)
            {
                case Rlc16LogicalFunctionBooleanEntity rlc16LogicalFunctionBooleanEntity:
                    var connectedInputLogicalFunctions = GetConnectedInputLogicalFunctions(rlc16LogicalFunctionBooleanEntity.LogicalFunction, true);
                    // RLC16 functions with fewer than two connected inputs have no combined
                    // registration to remove.
                    if (connectedInputLogicalFunctions.Count() <= 1)
                        break;
                    Vm600BusAgent.RemoveLogicalFunction(rlc16Relay.Device.Rack.SystemBusUsage, rlc16Relay, connectedInputLogicalFunctions);
                    break;

                case Mpc4g2LogicalFunctionBooleanEntity mpcLogicalFunctionBooleanEntity:
                    Vm600BusAgent.RemoveRlcRelay(rlc16Relay.Device.Rack.SystemBusUsage, rlc16Relay, mpcLogicalFunctionBooleanEntity.LogicalFunction);
                    break;
            }
        }

        /// <summary>
        /// Unregisters every relay anywhere in the rack that is fed by this function's output.
        /// Nothing is done when the function has no device or rack.
        /// </summary>
        public static void UpdateBusUsageOnMpc4LogicalFunctionRemoving(Mpc4g2LogicalFunction mpc4LogicalFunction)
        {
            var deviceRack = mpc4LogicalFunction.Device?.Rack;
            if(deviceRack is null)
                return;

            foreach (var rlc16Relay in FindRlcRelaysWithMpc4LogicalFunctionInput(mpc4LogicalFunction))
                Vm600BusAgent.RemoveRlcRelay(deviceRack.SystemBusUsage, rlc16Relay, mpc4LogicalFunction);
        }
        
        /// <summary>
        /// Removes the combined registration of each relay on the same card that is driven by the
        /// function being deleted.
        /// </summary>
        public static void UpdateBusUsageOnRlc16LogicalFunctionRemoving(Rlc16LogicalFunction rlc16LogicalFunction)
        {
            var deviceRack = rlc16LogicalFunction.Device?.Rack;
            if (deviceRack is null)
                return; 

            foreach (var relay in GetRlcRelaysConnectedToLogicalFunction(rlc16LogicalFunction))
            {
                var connectedInputLogicalFunctions = GetConnectedInputLogicalFunctions(rlc16LogicalFunction, true);
                if (connectedInputLogicalFunctions.Count() > 1)
                    Vm600BusAgent.RemoveLogicalFunction(deviceRack.SystemBusUsage, relay, connectedInputLogicalFunctions);
            }    
            
        }

        /// <summary>
        /// Re-registers a card on the bus after it is moved: everything tied to it is taken off,
        /// the device is removed and added again, then everything is reconnected. Cards that are
        /// neither MPC4 nor RLC16 need no work and return true.
        /// </summary>
        public static bool TryMoveCard(Vm600Card device)
        {
            var rack = device.Rack;

            // These lists hold the relays with a direct MPC4 input, the relays with their combined
            // input sets, and the input-signal routing connections of an MPC4 card.
            var relaysToMove = new List<Tuple<Rlc16Relay, Mpc4g2LogicalFunction>>();
            var logicalFunctionsToMove = new List<Tuple<Rlc16Relay, IEnumerable<Mpc4g2LogicalFunction>>>();
            var dataSharingConnections = new List<ConnectionUsage>();

            if (device is Mpc4g2Device mpc4g2Device)
            {
                // For an MPC4 card, this gathers relays on any RLC16 card in the rack that depend
                // on its logical functions.
                ExtractMpc4ConnectedRelays(mpc4g2Device, relaysToMove, logicalFunctionsToMove);
                ExtractMpc4DataSharing(mpc4g2Device, rack, dataSharingConnections);
            }
            else if (device is Rlc16Device rlc16Device)
            {
                ExtractRlc16ConnectedRelay(rlc16Device, relaysToMove, logicalFunctionsToMove);
            }
            else
                return true;


            //Remove all connection before moving the device
            foreach (var connection in dataSharingConnections)
                BusAgent.Disconnect(rack.SystemBusUsage, connection);
            
            // Everything that references the device is released before the device itself is
            // removed, and it is restored only after the device has been added again.
            foreach (var (relay, items) in logicalFunctionsToMove)
                Vm600BusAgent.RemoveLogicalFunction(rack.SystemBusUsage, relay, items);

            foreach (var (relay, mpcLogicalFunction) in relaysToMove) 
                Vm600BusAgent.RemoveRlcRelay(rack.SystemBusUsage, relay, mpcLogicalFunction);


            // Removing and re-adding the device makes the agent place it again, for its current
            // position.
            BusAgent.RemoveDevice(rack.SystemBusUsage, device);
            BusAgent.AddDevice(rack.SystemBusUsage, device);
            
            //Add all connection after moving the device
            foreach (var connection in dataSharingConnections)
            {
                // Reconnection stops at the first refusal and returns false. Entries after it are
                // not reconnected here.
                if (!BusAgent.TryConnect(rack.SystemBusUsage, connection))
                    return false; 
            }
            
            foreach (var (relay, items) in logicalFunctionsToMove)
            {
                // The red line and status line are requested when any device in the set requires
                // them.
                var requireRedLineAndStatusLine = items.Any(lf => lf.Device.RequireRedLineAndStatusLine);
                if (!Vm600BusAgent.TryAddLogicalFunction(rack.SystemBusUsage, relay, items, requireRedLineAndStatusLine, out _))
                    return false;
            }

            foreach (var (relay, items) in relaysToMove)
            {
                if (!Vm600BusAgent.TryConnectRlcRelay(rack.SystemBusUsage, relay, items, items.Device.RequireRedLineAndStatusLine, out _))
                    return false;
            }
            
            return true;
        }
        
        /// <summary>
        /// Releases the bus usage held through a card that is being deleted. For MPC4 this goes per
        /// active logical function, and for RLC16 per active relay.
        /// </summary>
        public static void UpdateBusUsageOnDeviceRemoving(Vm600Card vm600Card)
        {
            switch (vm600Card)
            {
                case Mpc4g2Device mpc4g2Device:
                    mpc4g2Device.LogicalFunctions.ActiveElements.ForEach(UpdateBusUsageOnMpc4LogicalFunctionRemoving);
                    break;
                
                case Rlc16Device rlc16Device:
                    rlc16Device.Relays.ActiveElements.OfType<Rlc16Relay>().ForEach(UpdateBusUsageOnRlc16RelayRemoving);
                    break;
            }
        }
        #endregion
        
        #region Private methods

        /// <summary>
        /// Collects the relays on an RLC16 card that use the bus. Relays with a direct MPC4 input
        /// go in the first list, and relays driven by a logical function with two or more connected
        /// inputs go in the second.
        /// </summary>
        private static void ExtractRlc16ConnectedRelay(Rlc16Device rlc16, List<Tuple<Rlc16Relay, Mpc4g2LogicalFunction>> simpleRelaysToMove, List<Tuple<Rlc16Relay, IEnumerable<Mpc4g2LogicalFunction>>> logicalFunctionsToMove)
        {
            foreach (var relay in rlc16.Relays.ActiveElements.OfType<Rlc16Relay>())
            {
                switch (relay.Input)
                {
                    case Mpc4g2LogicalFunctionBooleanEntity mpc4RelayInput:
                        simpleRelaysToMove.Add(new Tuple<Rlc16Relay, Mpc4g2LogicalFunction>(relay, mpc4RelayInput.LogicalFunction));
                        break;

                    // The Select here is lazy, so the input set is read again each time
                    // TryMoveCard enumerates it, unlike the copied lists built for MPC4 cards.
                    case Rlc16LogicalFunctionBooleanEntity rlc16BooleanEntity
                        when IsConnected(rlc16BooleanEntity.LogicalFunction):
                        logicalFunctionsToMove.Add(new Tuple<Rlc16Relay, IEnumerable<Mpc4g2LogicalFunction>>(relay, rlc16BooleanEntity.LogicalFunction.InputBooleanEntities
                            .Select(be => be.LogicalFunction)));
                        break;
                }
            }
        }

        /// <summary>
        /// Collects everything in the rack that depends on this MPC4 card's logical functions:
        /// relays fed directly by one of them, and relays driven by an RLC16 logical function that
        /// takes one of them as a connected input.
        /// </summary>
        private static void ExtractMpc4ConnectedRelays(Mpc4g2Device device, List<Tuple<Rlc16Relay, Mpc4g2LogicalFunction>> simpleRelaysToMove, List<Tuple<Rlc16Relay, IEnumerable<Mpc4g2LogicalFunction>>> logicalFunctionsToMove)
        {
            //Get relay connected to logical functions
            foreach (var mpc4LogicalFunction in device.LogicalFunctions.ActiveElements)
                simpleRelaysToMove.AddRange(FindRlcRelaysWithMpc4LogicalFunctionInput(mpc4LogicalFunction).Select(rlc16Relay => new Tuple<Rlc16Relay, Mpc4g2LogicalFunction>(rlc16Relay, mpc4LogicalFunction)));
            
            //Search rlc functions connected to mpc4 logical functions
            var handledRlcLogicalFunctions = new HashSet<Rlc16LogicalFunction>();
            // The second pass looks for RLC16 logical functions that combine at least two inputs
            // and use one of this card's functions.
            foreach(var mpc4LogicalFunction in device.LogicalFunctions.ActiveElements)
            {
                foreach (var rlcLogicalFunction in FindRlcLogicalFunctionsConnectedToMpc4LogicalFunction(mpc4LogicalFunction))
                {
                    // An RLC16 function fed by two functions of this card is found twice, and it
                    // is recorded only the first time so its relays aren't removed and re-added
                    // twice.
                    if (!handledRlcLogicalFunctions.Add(rlcLogicalFunction))
                        continue;

                    //Search is rlc function is connected to a relay
                    foreach (var rlcRelay in GetRlcRelaysConnectedToLogicalFunction(rlcLogicalFunction))
                    {
                        // The input set is copied with ToList so it stays fixed between removal
                        // and re-adding.
                        logicalFunctionsToMove.Add(new Tuple<Rlc16Relay, IEnumerable<Mpc4g2LogicalFunction>>(
                            rlcRelay,
                            rlcLogicalFunction.InputBooleanEntities.Select(b => b.LogicalFunction).ToList()));
                    }
                }
            }
        }

        /// <summary>
        /// Records the existing bus connection of each input channel with signal routing, so
        /// TryMoveCard can disconnect it and connect it again.
        /// </summary>
        private static void ExtractMpc4DataSharing(Mpc4g2Device mpc4g2Device, Vm600Rack deviceRack, List<ConnectionUsage> dataSharingConnections)
        {
            foreach (var inputChannel in mpc4g2Device.GetInputChannels<IVm600InputChannelWithInputSignalRouting>())
            {
                if (Vm600BusAgent.TryGetConnection(deviceRack.SystemBusUsage, inputChannel, out var connection))
                        dataSharingConnections.Add(connection);
            }
        }

        private static Rlc16Relay FindRlcRelayConnectedToRlcLogicalFunction(Rlc16LogicalFunction rlcLogicalFunction)
        {
            return rlcLogicalFunction.Device.Relays.ActiveElements.OfType<Rlc16Relay>()
                .SingleOrDefault(r => r.Input != null && r.Input.Equals(rlcLogicalFunction.OutputBooleanEntity));
        }
        
        /// <summary>
        /// Searches every active RLC16 card in the rack for relays whose input equals this
        /// function's output entity. The result is lazy and empty when there is no rack.
        /// </summary>
        private static IEnumerable<Rlc16Relay> FindRlcRelaysWithMpc4LogicalFunctionInput(Mpc4g2LogicalFunction mpc4LogicalFunction)
        {
            var deviceRack = mpc4LogicalFunction.Device?.Rack;
            if (deviceRack is null)
                return Enumerable.Empty<Rlc16Relay>();
            
            return deviceRack.Cards
                .ActiveElements.OfType<Rlc16Device>().SelectMany(d => d.Relays.ActiveElements)
                .OfType<Rlc16Relay>()
                .Where(r => r.Input != null && mpc4LogicalFunction.OutputBooleanEntity.Equals(r.Input));
        }
        
        /// <summary>
        /// Yields RLC16 logical functions in the rack that have this MPC4 function among their
        /// input entities and have at least two connected inputs.
        /// </summary>
        private static IEnumerable<Rlc16LogicalFunction> FindRlcLogicalFunctionsConnectedToMpc4LogicalFunction(Mpc4g2LogicalFunction mpc4LogicalFunction)
        {
            var deviceRack = mpc4LogicalFunction.Device?.Rack;
            if (deviceRack is null)
                return Enumerable.Empty<Rlc16LogicalFunction>();
            
            return deviceRack.Cards.ActiveElements.OfType<Rlc16Device>().SelectMany(d => d.LogicalFunctions.ActiveElements)
                .Where(lf => lf.InputBooleanEntities.Any(be => be.LogicalFunction.Equals(mpc4LogicalFunction)) && IsConnected(lf));
        }

        /// <summary>
        /// Replaces the combined registration of each relay driven by the function. Sets with fewer
        /// than two members are never registered, so in that case nothing is changed and true is
        /// returned.
        /// </summary>
        private static bool TryUpdateBusUsage(Rlc16LogicalFunction rlc16LogicalFunction,
            IEnumerable<Mpc4g2LogicalFunction> logicalFunctionsToAddOrKeep,
            IEnumerable<Mpc4g2LogicalFunction> logicalFunctionsToRemove)
        {
            if (logicalFunctionsToAddOrKeep.Count() < 2)
                return true;

            var systemUsage = rlc16LogicalFunction.Device.Rack.SystemBusUsage;
            //Create a list of added logical functions to rollback in case the update fails
            var addedLogicalFunctions = new Dictionary<Rlc16Relay, IEnumerable<Mpc4g2LogicalFunction>>();
            //Create a list of removed logical functions to rollback in case the update fails
            var removedLogicalFunctions = new Dictionary<Rlc16Relay, IEnumerable<Mpc4g2LogicalFunction>>();
            
            // On the first relay the agent refuses, every relay handled so far is restored and
            // false is returned.
            foreach (var rlcRelay in GetRlcRelaysConnectedToLogicalFunction(rlc16LogicalFunction))
            {
                // The removal is recorded before the add is tried, so a failed relay gets its old
                // set back during rollback.
                if (logicalFunctionsToRemove.Count() > 1)
                {
                    Vm600BusAgent.RemoveLogicalFunction(systemUsage, rlcRelay, logicalFunctionsToRemove);
                    removedLogicalFunctions.Add(rlcRelay, logicalFunctionsToRemove);
                }

                var requireRedLineAndStatusLine = logicalFunctionsToAddOrKeep.Any(lf => lf.Device.RequireRedLineAndStatusLine);
                if (Vm600BusAgent.TryAddLogicalFunction(systemUsage, rlcRelay, logicalFunctionsToAddOrKeep, requireRedLineAndStatusLine, out _))
                {
                    addedLogicalFunctions.Add(rlcRelay, logicalFunctionsToAddOrKeep);
                }
                else
                {
                    RollbackBusUsageUpdate(systemUsage, addedLogicalFunctions, removedLogicalFunctions);
                    return false;
                }
            }
  
            return true;
        }
        
        /// <summary>
        /// Registers the usage that the given input implies for the relay. It returns true when
        /// nothing needs registering, and it throws for input types other than the two handled
        /// here.
        /// </summary>
        private static bool TryAddSystemBusUsageForRelayInput(Rlc16Relay rlc16Relay, IBooleanEntity inputBooleanEntity)
        {
            var systemUsage = rlc16Relay.Device.Rack.SystemBusUsage;
            switch (inputBooleanEntity)
            {
                case Mpc4g2LogicalFunctionBooleanEntity mpcBooleanEntity:
                    return Vm600BusAgent.TryConnectRlcRelay(systemUsage, rlc16Relay, mpcBooleanEntity.LogicalFunction,
                      mpcBooleanEntity.LogicalFunction.Device.RequireRedLineAndStatusLine, out _);

                case Rlc16LogicalFunctionBooleanEntity rlcBooleanEntity:
                    var connectedInputLogicalFunctions = GetConnectedInputLogicalFunctions(rlcBooleanEntity.LogicalFunction, true);
                    var requireRedLineAndStatusLine = connectedInputLogicalFunctions.Any(ilf => ilf.Device.RequireRedLineAndStatusLine);
                    
                    // One connected input needs no combined registration, so that case counts as
                    // success.
                    if(connectedInputLogicalFunctions.Count() > 1)
                        return Vm600BusAgent.TryAddLogicalFunction(systemUsage, rlc16Relay, connectedInputLogicalFunctions, requireRedLineAndStatusLine, out _);

                    return true;

                default:
                    throw new InvalidOperationException();
            }
        }
        
        /// <summary>
        /// The inverse of TryAddSystemBusUsageForRelayInput for the relay's current Input. Unknown
        /// input types are ignored here rather than thrown.
        /// </summary>
        private static void RemoveSystemBusUsageForCurrentInput(Rlc16Relay rlc16Relay)
        {
            if (rlc16Relay.Input is null)
                return;

            var systemUsage = rlc16Relay.Device.Rack.SystemBusUsage;

            IEnumerable<Mpc4g2LogicalFunction> connectedInputLogicalFunctions;
            switch (rlc16Relay.Input)
            {
                case Mpc4g2LogicalFunctionBooleanEntity mpc4LogicalFunctionBooleanEntity:
                    Vm600BusAgent.RemoveRlcRelay(systemUsage, rlc16Relay, mpc4LogicalFunctionBooleanEntity.LogicalFunction);
                    break;

                case Rlc16LogicalFunctionBooleanEntity rlc16LogicalFunctionBooleanEntity:
                    connectedInputLogicalFunctions = GetConnectedInputLogicalFunctions(rlc16LogicalFunctionBooleanEntity.LogicalFunction, true);
                    if (connectedInputLogicalFunctions.Count() > 1)
                        Vm600BusAgent.RemoveLogicalFunction(systemUsage, rlc16Relay, connectedInputLogicalFunctions);
                    break;
            }
        }

        /// <summary>
        /// Only relays on the logical function's own card are considered. The result is a lazy
        /// filter on relays whose input is an entity of this function.
        /// </summary>
        private static IEnumerable<Rlc16Relay> GetRlcRelaysConnectedToLogicalFunction(Rlc16LogicalFunction logicalFunction)
        {
            var rlc16Device  = logicalFunction?.Device;
            if(rlc16Device is null)
                return Enumerable.Empty<Rlc16Relay>();
            return rlc16Device.Relays.ActiveElements.OfType<Rlc16Relay>().Where(r => r.Input is Rlc16LogicalFunctionBooleanEntity b && b.LogicalFunction.Equals(logicalFunction));
        }

        /// <summary>
        /// Returns the Mpc4g2 functions of the input gates wired to the function's single operation
        /// gate. SingleOrDefault throws if there is more than one operation gate.
        /// </summary>
        private static IEnumerable<Mpc4g2LogicalFunction> GetConnectedInputLogicalFunctions(Rlc16LogicalFunction rlc16LogicalFunction, bool gateConnectedToOutput = false)
        {
            var gate = rlc16LogicalFunction.Gates.OfType<ILogicalFunctionOperationGate>().SingleOrDefault();
            
            // The && binds first. The result is empty when there is no operation gate, or when
            // gateConnectedToOutput is set and the gate has no connector to an output gate.
            if (gate is null || gateConnectedToOutput && !gate.OutputConnectors.Any(c => c.ConnectedTo is LogicalFunctionOutputGate))
                return Enumerable.Empty<Mpc4g2LogicalFunction>();

            // The query is deferred, so every Count or enumeration reads the gates as they are at
            // that moment. Input gates holding other entity types are skipped.
            return rlc16LogicalFunction.InputGates
                .Where(g => g.OutputConnectors.Any(c => gate.Equals(c.ConnectedTo)))
                .Select(g => g.BooleanEntity).OfType<Mpc4g2LogicalFunctionBooleanEntity>()
                .Select(be => be.LogicalFunction);
        }

        /// <summary>
        /// A function counts as connected on the bus when at least two Mpc4g2 inputs reach its
        /// operation gate and that gate reaches the output.
        /// </summary>
        private static bool IsConnected(Rlc16LogicalFunction logicalFunction)
        {
            return GetConnectedInputLogicalFunctions(logicalFunction, true).Count() >= 2;
        }

        /// <summary>
        /// Undoes a partial update: the newly added sets are removed first, then the removed sets
        /// are added back. Any refusal while adding back is ignored.
        /// </summary>
        private static void RollbackBusUsageUpdate(SystemUsage systemUsage,
            Dictionary<Rlc16Relay, IEnumerable<Mpc4g2LogicalFunction>> addedUsages,
            Dictionary<Rlc16Relay, IEnumerable<Mpc4g2LogicalFunction>> removedUsages)
        {
            foreach (var addedUsage in addedUsages)
                Vm600BusAgent.RemoveLogicalFunction(systemUsage, addedUsage.Key, addedUsage.Value);

            foreach (var removedUsage in removedUsages)
            {
                var requireRedLineAndStatusLine = removedUsage.Value.Any(ilf => ilf.Device.RequireRedLineAndStatusLine);
                Vm600BusAgent.TryAddLogicalFunction(systemUsage, removedUsage.Key, removedUsage.Value, requireRedLineAndStatusLine, out _);
            }
        }

        /// <summary>
        /// Works out which connected inputs survive a deletion in the logical function diagram.
        /// </summary>
        private static IEnumerable<Mpc4g2LogicalFunction> GetRemainingInputLogicalFunctions(IEnumerable<Mpc4g2LogicalFunction> connectedInputLogicalFunctions,
            IEnumerable<LogicalFunctionConnector> removedConnectors,
            IEnumerable<LogicalFunctionGate> removedGates)
        {
            //An operation gate or the connection to the output gate is removed, so no input remains connected
            if(removedGates.OfType<ILogicalFunctionOperationGate>().Any() 
               || removedConnectors.Any(c => c.ConnectedTo is LogicalFunctionOutputGate))
            {
                return Enumerable.Empty<Mpc4g2LogicalFunction>();
            }

            // Despite its name, this variable collects the functions that are lost: those on input
            // gates that were the source of a removed connector, or that were themselves removed.
            var remainingInputLogicalFunctions = removedConnectors
                .Select(c => c.ConnectedFrom)
                .Union(removedGates.OfType<LogicalFunctionInputGate>())
                .Distinct()
                .OfType<LogicalFunctionInputGate>()
                .Select(g => g.BooleanEntity).OfType<Mpc4g2LogicalFunctionBooleanEntity>()
                .Select(e => e.LogicalFunction);

            // Except returns distinct items. For example, connected {A,B,C} with the connector
            // from B's gate deleted leaves {A,C}.
            return connectedInputLogicalFunctions.Except(remainingInputLogicalFunctions);
        }

        #endregion

    }
}
