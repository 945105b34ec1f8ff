/*
 * Edits the connection graph of machine components in a machine train: it deletes, moves and
 * inserts components and groups them into machines, each edit inside an undo/redo transaction.
 * Deleting, moving and inserting rewire DescribedMachineComponentConnection objects, which this
 * code keeps listed both in the source's ForwardConnections and in the target's
 * BackwardConnections. Afterwards, where bearings may be affected, the code walks the graph into a
 * sorted position list to renumber them. It then caps every open connection port with a left or
 * right shaft end. Edits that act on a shaft end skip that last step, because the shaft-end update
 * itself moves, deletes and inserts shaft ends through these same public methods. A component
 * joins or leaves a machine depending on the machines of its neighbors, and an emptied machine is
 * removed from its train.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Colors;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Configuration.Utils.MachineComponents;

public static class DescribedMachineComponentHelper
{
    /// <summary>
    /// Lower bound on machine size: DeleteComponent ungroups a machine whose count drops below it,
    /// and RemoveComponentFromMachine drops the whole machine when a component leaves a machine
    /// holding at most this many.
    /// </summary>
    public const int MIN_NUMBER_OF_COMPONENTS_IN_MACHINE = 1;

    #region Delete

    /// <summary>Deletes the machine component and all connections.</summary>
    /// <param name="component">The component to be deleted.</param>
    public static void DeleteComponent(DescribedMachineComponent component)
    {
        // A component whose Parent is null is left as it is, and no transaction is started.
        if (component.Parent == null)
        {
            return;
        }

        using (var transaction = UndoRedoManager.Instance.StartTransaction(
            string.Format(Localization.Packages.Common.MachineComponents.DeletionOfMachineComponent, component.Name)))
        {
            // Train and machine are read before any removal so that the later steps act on the
            // train and machine the component belonged to.
            var mt = component.MachineTrain;
            var machine = component.Machine;

            // Bridges the lowest-order neighbors first, so A→B→C becomes A→C. Any further
            // connections of the component, meaning extra branches, stay attached.
            RemoveElementConnections(component);

            // Removes the component and, recursively, every component still reachable over its
            // remaining connections, so branches hanging off it are deleted with it. The fresh
            // list is the visited set.
            DeleteComponentWithAllConnections(component, new List<DescribedMachineComponent>());

            mt.MachineComponents.Remove(component);

            // Remove machine if no component is remaining
            if (machine is not null and { MachineComponents.Count: < MIN_NUMBER_OF_COMPONENTS_IN_MACHINE })
            {
                UnGroupMachine(machine);
            }

            UpdateBearingNumbers(mt.MachineComponents.OfType<DescribedMachineComponent>());
            // Shaft ends skip the shaft-end update because that update itself deletes and moves
            // shaft ends through this method; calling it here would re-enter it for every
            // shaft-end change.
            if (!component.IsShaftEnd())
            {
                UpdateShaftEnd(mt);
            }

            transaction.Commit();
        }
    }

    #endregion

    #region Move

    /// <summary>Moves the moved element in connection before the other component.</summary>
    /// <param name="movedComponent">The moved component.</param>
    /// <param name="otherComponent">The other component.</param>
    /// <param name="otherComponentConnectionDescriptor">The connection descriptor of the other component.</param>
    public static void MoveComponent(DescribedMachineComponent movedComponent, DescribedMachineComponent otherComponent, MachineComponentConnectionDescriptor otherComponentConnectionDescriptor)
    {
        using (var transaction = UndoRedoManager.Instance.StartTransaction(
            string.Format(Localization.Packages.Common.MachineComponents.MoveOfMachineComponent, movedComponent.Name)))
        {
            // Detaching first bridges the old neighbors (A→M→B becomes A→B), so the old place
            // closes before the component is spliced in at the new one.
            RemoveElementConnections(movedComponent);

            InsertElementInConnections(movedComponent, otherComponent, otherComponentConnectionDescriptor);

            // Machine membership is fixed only after rewiring, because it is decided from the new
            // neighbors' machines.
            UpdateMachineForMovedComponent(movedComponent);

            UpdateBearingNumbers(movedComponent.MachineTrain.MachineComponents.OfType<DescribedMachineComponent>());
            // Skipped for shaft ends, since UpdateShaftEnd moves shaft ends through this method
            // and would otherwise recurse.
            if (!movedComponent.IsShaftEnd())
            {
                UpdateShaftEnd(movedComponent.MachineTrain);
            }

            transaction.Commit();
        }
    }

    #endregion

    #region Linked Nodes Helpers

    /// <summary>
    /// Gets the intersection tree node of the path between the two provided nodes. In case there is no intersection in the graph, the return is an empty ordered collection
    /// </summary>
    public static IList<DescribedMachineComponent>? GetLinkedNodes(DescribedMachineComponent fromMachineComponentsComponent, DescribedMachineComponent toMachineComponent)
    {
        // Returns the path with both ends included and in walking order, or null when no path is
        // found. For A→B→C, asking from A to C gives [A, B, C], and asking from a node to itself
        // gives [node].
        return LookForNode(fromMachineComponentsComponent, toMachineComponent);
    }

    /// <summary>
    /// Checks if a machine component has an connected backward component
    /// </summary>
    /// <param name="machineComponent">Component to be check</param>
    /// <param name="otherComponents">Other components</param>
    /// <returns></returns>
    public static bool HasConnectedBackwardComponent(this DescribedMachineComponent machineComponent, IEnumerable<DescribedMachineComponent> otherComponents) => machineComponent.BackwardConnections.Any(bc => otherComponents.Contains(bc.FromComponent));

    /// <summary>
    /// Checks if a machine component has an connected forward component
    /// </summary>
    /// <param name="machineComponent">Component to be check</param>
    /// <param name="otherComponents">Other components</param>
    /// <returns></returns>
    public static bool HasConnectedForwardComponent(this DescribedMachineComponent machineComponent, IEnumerable<DescribedMachineComponent> otherComponents) => machineComponent.ForwardConnections.Any(bc => otherComponents.Contains(bc.ToComponent));

    /// <summary>
    /// Checks if a machine component has a connected component (forward or backward)
    /// </summary>
    /// <param name="machineComponent">Component to be check</param>
    /// <param name="otherComponents">Other components</param>
    /// <returns></returns>
    public static bool HasConnectedComponent(this DescribedMachineComponent machineComponent, IEnumerable<DescribedMachineComponent> otherComponents) => machineComponent.HasConnectedBackwardComponent(otherComponents) || machineComponent.HasConnectedForwardComponent(otherComponents);

    #endregion

    #region Machine

    /// <summary>
    /// Groups a list of components into a new machine. Only valid provided components must in the same machine train, otherwise a exception will be throw
    /// The machine will be placed to the same machine train as the provided components, based on the first element
    /// </summary>
    /// <param name="machineComponents">Components to be grouped</param>
    /// <param name="availableMachineColors">Colors for new machine. One is picked depend on the used colors by the machine train</param>
    /// <exception cref="InvalidOperationException">If the components not within the same machine train</exception>
    public static void GroupMachineComponentsAsMachine(IEnumerable<DescribedMachineComponent> machineComponents, IEnumerable<Color> availableMachineColors)
    {
        // Single throws InvalidOperationException when the input is empty or when its components
        // belong to more than one distinct train.
        var machineTrain = machineComponents.Select(c => c.MachineTrain).Distinct().Single();

        // The name and color are computed before the transaction starts, from the train's existing
        // machines; the transaction's description uses the new name.
        var machine = new ch.AlraBex.Lantaria.Common.Configuration.Machinery.Machine
        {

            Name =  machineTrain.Machines.GetIncrementalDefaultName(ConfigurationNodeTypeProvider.Machine.Name),
            CustomRotationDirection = RotationDirection.InheritedRotationDirection,
            Color = GetNewMachineColor(machineTrain, availableMachineColors)
        };

        using (var transaction = UndoRedoManager.Instance.StartTransaction(
                string.Format(Localization.Packages.Common.MachineComponents.GroupComponentsAsMachine, machine.Name)))
        {
            // Components are attached to the machine before the machine is added to the train, and
            // both changes fall inside the transaction.
            machineComponents.ForEach(c => machine.MachineComponents.Add(c));
            machineTrain.Machines.Add(machine);

            transaction.Commit();
        }
    }

    /// <summary>
    /// Ungroups a machine
    /// </summary>
    /// <param name="machine">Machine to be ungrouped</param>
    public static void UnGroupMachine(ch.AlraBex.Lantaria.Common.Configuration.Machinery.Machine machine)
    {
        using (var transaction = UndoRedoManager.Instance.StartTransaction(string.Format(Localization.Packages.Common.MachineComponents.UnGroupMachine, machine.Name)))
        {
            var machineTrain = machine.MachineTrain;

            // Each component's Machine is cleared before the collection is emptied, so no
            // component keeps pointing at the removed machine.
            machine.MachineComponents.ForEach(c => c.Machine = null);
            machine.MachineComponents.Clear();
            machineTrain.Machines.Remove(machine);

            transaction.Commit();
        }
    }

    #endregion

    /// <summary>
    /// Updates the bearing numbers in the machine train. Order is provided by the machine train connections
    /// </summary>
    /// <param name="machineComponents">Machine components in the machine train</param>
    public static void UpdateBearingNumbers(IEnumerable<DescribedMachineComponent> machineComponents)
    {
        // Without any bearing there is nothing to number, so the graph walk is skipped.
        if (!machineComponents.OfType<Bearing>().Any())
        {
            return;
        }

        // Keys are signed positions along the train; SortedList keeps them ascending, so Values
        // reads from the left end to the right end.
        var sortedMachineComponents = new SortedList<int, DescribedMachineComponent>();
        // The walk starts at position 0 at whichever component enumerates first. Only components
        // reachable from it over connections receive a position.
        ParseBranches(machineComponents.First(), sortedMachineComponents, 0);

        // Example: with A→B→C where A and C are bearings and B enumerates first, B gets 0, A gets
        // -1 and C gets 1, so A becomes bearing 1 and C becomes bearing 2.
        var number = 1;
        foreach (var bearing in sortedMachineComponents.Values.OfType<Bearing>())
        {
            bearing.Number = number++;
        }
    }

    /// <summary>
    /// Adds a component without connecting it. The shaft-end update then caps each of its free
    /// ports, unless it is itself a shaft end.
    /// </summary>
    public static void AddFirstComponent(MachineTrain machineTrain, DescribedMachineComponent component)
    {
        machineTrain.MachineComponents.Add(component);

        if (component is Bearing)
        {
            UpdateBearingNumbers(machineTrain.MachineComponents.OfType<DescribedMachineComponent>());
        }

        if (!component.IsShaftEnd())
        {
            UpdateShaftEnd(machineTrain);
        }
    }

    /// <summary>
    /// Inserts a component after or before (or between) some connections
    /// </summary>
    /// <param name="machineTrain"></param>
    /// <param name="component">Component to be inserted</param>
    /// <param name="backwardConnectionTarget">Connection descriptor for insertation after this connection</param>
    /// <param name="forwardConnectionTarget">Connection descriptor for insertation before this connection</param>
    public static void InsertComponent(MachineTrain machineTrain, DescribedMachineComponent component, ConnectionTarget? backwardConnectionTarget, ConnectionTarget? forwardConnectionTarget)
    {
        if (machineTrain == null)
        {
            throw new ArgumentNullException(nameof(machineTrain));
        }

        if (component == null)
        {
            throw new ArgumentNullException(nameof(component));
        }

        // At least one side to attach to is required; a component with neither target would be
        // added unconnected.
        if (backwardConnectionTarget == null && forwardConnectionTarget == null)
        {
            throw new InvalidOperationException(Localization.Packages.Common.MachineComponents.InsertComponent);
        }

        // The component is added to the train before wiring, so the later renumbering and the
        // shaft-end update see it.
        machineTrain.MachineComponents.Add(component);

        if (backwardConnectionTarget != null)
        {
            // Any connection already leaving the target's port is dropped. SingleOrDefault throws
            // if more than one connection uses that port.
            var oldDescribedMachineComponentConnection = backwardConnectionTarget.Component.ForwardConnections.SingleOrDefault(fc => fc.FromComponentConnectionDescriptor.Equals(backwardConnectionTarget.ConnectionDescriptor));
            if (oldDescribedMachineComponentConnection != null)
            {
                DescribedMachineComponent.DisconnectMachineComponents(oldDescribedMachineComponentConnection);
            }

            // Attaches through the component's lowest-order backward port; First throws when the
            // component's descriptor has no backward port. The dropped connection's old target is
            // reattached only if a forward target is also given.
            DescribedMachineComponent.ConnectMachineComponents(backwardConnectionTarget.Component, backwardConnectionTarget.ConnectionDescriptor, component, component.Descriptor.BackwardConnections.OrderBy(c => c.Order).First());
        }

        if (forwardConnectionTarget != null)
        {
            // Mirrors the backward case: any connection already entering the target's port is
            // dropped before the component is attached to it.
            var oldDescribedMachineComponentConnection = forwardConnectionTarget.Component.BackwardConnections.SingleOrDefault(fc => fc.ToComponentConnectionDescriptor.Equals(forwardConnectionTarget.ConnectionDescriptor));
            if (oldDescribedMachineComponentConnection != null)
            {
                DescribedMachineComponent.DisconnectMachineComponents(oldDescribedMachineComponentConnection);
            }

            // Attaches through the component's lowest-order forward port to the target's given
            // port.
            DescribedMachineComponent.ConnectMachineComponents(component, component.Descriptor.ForwardConnections.OrderBy(c => c.Order).First(), forwardConnectionTarget.Component, forwardConnectionTarget.ConnectionDescriptor);
        }

        // The component joins a machine only when both neighbors belong to the same one, so a
        // one-sided insert never joins a machine.
        if (backwardConnectionTarget?.Component?.Machine != null &&
            forwardConnectionTarget?.Component?.Machine != null &&
            backwardConnectionTarget.Component.Machine.Equals(forwardConnectionTarget.Component.Machine))
        {
            backwardConnectionTarget.Component.Machine.MachineComponents.Add(component);
        }

        if (component is Bearing)
        {
            UpdateBearingNumbers(machineTrain.MachineComponents.OfType<DescribedMachineComponent>());
        }

        if (!component.IsShaftEnd())
        {
            UpdateShaftEnd(machineTrain);
        }
    }

    /// <summary>
    /// Checks if the component is of Type <see cref="ShaftEnd"/>
    /// </summary>
    /// <param name="component">The component to be checked</param>
    /// <returns></returns>
    public static bool IsShaftEnd(this DescribedMachineComponent component) => component.Descriptor.Equals(MachineComponentProviders.ShaftEndLeft) || component.Descriptor.Equals(MachineComponentProviders.ShaftEndRight);

    /// <summary>
    /// Chekcs if the component is a system component
    /// </summary>
    /// <param name="component">The component to be checked</param>
    /// <returns></returns>
    public static bool IsSystemComponent(this DescribedMachineComponent component) => component.IsShaftEnd();

    #region Private Helpers

    #region Move, Delete, Insert

    /// <summary>
    /// Inserts the element into the backward/forward connection of other component
    /// </summary>
    /// <param name="insertedElement">Element that will be inserted.</param>
    /// <param name="otherComponent">The component in which connection the element will be inserted.</param>
    /// <param name="otherComponentConnectionDescriptor">Other component connection.</param>
    private static void InsertElementInConnections(DescribedMachineComponent insertedElement, DescribedMachineComponent otherComponent, MachineComponentConnectionDescriptor otherComponentConnectionDescriptor)
    {
        // Decides from the other component's descriptor whether the given port is one of its
        // forward or backward ports.
        if (otherComponent.Descriptor.ForwardConnections.Contains(otherComponentConnectionDescriptor))
        {
            // Finds the connection currently leaving that forward port, if any.
            var oldDescribedMachineComponentConnection = otherComponent.ForwardConnections.SingleOrDefault(fc => fc.FromComponentConnectionDescriptor.Equals(otherComponentConnectionDescriptor));

            if (oldDescribedMachineComponentConnection != null)
            {
                // Example: O→T becomes O→E→T. This new connection runs from E's lowest-order
                // forward port to T's original port, replacing O→T.
                var insertedConnection1 = new DescribedMachineComponentConnection { FromComponent = insertedElement, FromComponentConnectionDescriptor = insertedElement.Descriptor.ForwardConnections.OrderBy(c => c.Order).First(), ToComponent = oldDescribedMachineComponentConnection.ToComponent, ToComponentConnectionDescriptor = oldDescribedMachineComponentConnection.ToComponentConnectionDescriptor };
                // The old connection is removed from both ends' lists and the new one added to
                // both, keeping each connection listed at both of its ends.
                otherComponent.ForwardConnections.Remove(oldDescribedMachineComponentConnection);
                oldDescribedMachineComponentConnection.ToComponent.BackwardConnections.Remove(oldDescribedMachineComponentConnection);

                insertedElement.ForwardConnections.Add(insertedConnection1);
                oldDescribedMachineComponentConnection.ToComponent.BackwardConnections.Add(insertedConnection1);
            }

            // The link from O to E uses E's lowest-order backward port and is added even when the
            // port was free before.
            var insertedConnection2 = new DescribedMachineComponentConnection { FromComponent = otherComponent, FromComponentConnectionDescriptor = otherComponentConnectionDescriptor, ToComponent = insertedElement, ToComponentConnectionDescriptor = insertedElement.Descriptor.BackwardConnections.OrderBy(c => c.Order).First() };
            insertedElement.BackwardConnections.Add(insertedConnection2);
            otherComponent.ForwardConnections.Add(insertedConnection2);
        }
        else if (otherComponent.Descriptor.BackwardConnections.Contains(otherComponentConnectionDescriptor))
        {
            // Mirror case: the connection currently entering the given backward port, if any.
            var oldDescribedMachineComponentConnection = otherComponent.BackwardConnections.SingleOrDefault(fc => fc.ToComponentConnectionDescriptor.Equals(otherComponentConnectionDescriptor));

            if (oldDescribedMachineComponentConnection != null)
            {
                // Example: T→O becomes T→E→O. The link from T uses E's first listed backward
                // descriptor.
                var insertedConnection1 = new DescribedMachineComponentConnection { FromComponent = oldDescribedMachineComponentConnection.FromComponent, FromComponentConnectionDescriptor = oldDescribedMachineComponentConnection.FromComponentConnectionDescriptor, ToComponent = insertedElement, ToComponentConnectionDescriptor = insertedElement.Descriptor.BackwardConnections.First() };
                otherComponent.BackwardConnections.Remove(oldDescribedMachineComponentConnection);
                oldDescribedMachineComponentConnection.FromComponent.ForwardConnections.Remove(oldDescribedMachineComponentConnection);

                insertedElement.BackwardConnections.Add(insertedConnection1);
                oldDescribedMachineComponentConnection.FromComponent.ForwardConnections.Add(insertedConnection1);
            }

            var insertedConnection2 = new DescribedMachineComponentConnection { FromComponent = insertedElement, FromComponentConnectionDescriptor = insertedElement.Descriptor.ForwardConnections.OrderBy(c => c.Order).First(), ToComponent = otherComponent, ToComponentConnectionDescriptor = otherComponentConnectionDescriptor };
            insertedElement.ForwardConnections.Add(insertedConnection2);
            otherComponent.BackwardConnections.Add(insertedConnection2);
        }
        else
        {
            // Thrown when the port belongs to neither side of the other component's descriptor.
            throw new InvalidOperationException(Localization.Packages.Common.MachineComponents.InvalidOperation);
        }
    }

    private static void DeleteComponentWithAllConnections(DescribedMachineComponent componentToDelete, ICollection<DescribedMachineComponent> deletedComponents)
    {
        // Visited guard: every connection is listed at both ends, so each neighbor points back,
        // and without this check the recursion would never stop.
        if (deletedComponents.Contains(componentToDelete))
        {
            return;
        }

        // Removal from the train happens before recursing, so each component is removed once.
        componentToDelete.MachineTrain.MachineComponents.Remove(componentToDelete);
        deletedComponents.Add(componentToDelete);

        // Visits both backward and forward neighbors; null ends are skipped.
        foreach (var component in componentToDelete.BackwardConnections.Select(b => b.FromComponent).Concat(componentToDelete.ForwardConnections.Select(c => c.ToComponent)).Where(c => c != null))
        {
            DeleteComponentWithAllConnections(component, deletedComponents);
        }
    }

    /// <summary>
    /// Detaches the element from the connections
    /// </summary>
    /// <param name="component">Element which is going to be removed from connections</param>
    private static void RemoveElementConnections(DescribedMachineComponent component)
    {
        // Only the lowest-order connection on each side is bridged; others are left in place.
        var fromConnection = component.BackwardConnections.OrderBy(c => c.ToComponentConnectionDescriptor.Order).FirstOrDefault();
        var toConnection = component.ForwardConnections.OrderBy(c => c.FromComponentConnectionDescriptor.Order).FirstOrDefault();

        if (fromConnection != null && toConnection != null)
        {
            // The backward connection object is reused and re-targeted, so the upstream
            // component's forward list needs no change.
            fromConnection.ToComponent = toConnection.ToComponent;
            fromConnection.ToComponentConnectionDescriptor = toConnection.ToComponentConnectionDescriptor;
            // The re-targeted connection replaces the removed one in the downstream component's
            // backward list.
            toConnection.ToComponent.BackwardConnections.Add(fromConnection);

            toConnection.ToComponent.BackwardConnections.Remove(toConnection);
            component.BackwardConnections.Remove(fromConnection);
            component.ForwardConnections.Remove(toConnection);
        }
        else if (toConnection != null)
        {
            // A component with no predecessor is simply cut loose from its successor.
            toConnection.ToComponent.BackwardConnections.Remove(toConnection);
            component.ForwardConnections.Remove(toConnection);
        }
        else if (fromConnection != null)
        {
            // A component with no successor is simply cut loose from its predecessor.
            fromConnection.FromComponent.ForwardConnections.Remove(fromConnection);
            component.BackwardConnections.Remove(fromConnection);
        }
    }
    #endregion

    #region Bearing Number Helpers
    /// <summary>
    /// Looks for a path between two nodes. In case of a direct connection the return is two nodes.
    /// </summary>
    /// <param name="currentNode">Current node.</param>
    /// <param name="searchedNode">Searched node.</param>
    /// <param name="connectionSource">Connection source, if not null the connection search has to skip this connection</param>
    /// <returns>
    /// List of nodes (direct connection -> max. two nodes)
    /// </returns>
    private static List<DescribedMachineComponent>? LookForNode(DescribedMachineComponent currentNode, DescribedMachineComponent searchedNode, DescribedMachineComponentConnection? connectionSource = null)
    {
        // Base case: the path from a node to itself is that single node.
        if (currentNode.Equals(searchedNode))
        {
            return [currentNode];
        }

        // The connection just arrived through is excluded, so the search does not walk straight
        // back to the previous node.
        var allConnections = currentNode.BackwardConnections.Concat(currentNode.ForwardConnections).Where(c => !c.Equals(connectionSource));

        foreach (var connection in allConnections)
        {
            DescribedMachineComponent component;

            // The next node is whichever end of the connection is not the current node.
            if (connection.FromComponent.Equals(currentNode))
            {
                component = connection.ToComponent;
            }
            else if (connection.ToComponent.Equals(currentNode))
            {
                component = connection.FromComponent;
            }
            else
            {
                // Thrown when a connection in the node's lists touches neither of its ends.
                throw new InvalidOperationException(Localization.Packages.Common.MachineComponents.LookForNode);
            }

            var l = LookForNode(component, searchedNode, connection);

            if (l != null)
            {
                // The list is built from the target back. Example: A→B→C from A to C returns [C],
                // then [B, C], then [A, B, C].
                l.Insert(0, currentNode);
                return l;
            }
        }

        // Null means no branch from this node reaches the searched node.
        return null;
    }
    #endregion

    #region Machine Train Update

    private static void UpdateMachineForMovedComponent(DescribedMachineComponent movedComponent)
    {
        // These sequences are lazy, so they are evaluated again when used below the membership
        // change.
        var backwardMachines = movedComponent.BackwardConnections.Select(c => c.FromComponent?.Machine).Where(m => m != null);
        var forwardMachines = movedComponent.ForwardConnections.Select(c => c.ToComponent?.Machine).Where(m => m != null);

        // A machine shared by a backward and a forward neighbor means the component now sits
        // between two of its members.
        var machine = backwardMachines.FirstOrDefault(bm => forwardMachines.Contains(bm));

        // The component moves to that machine only if it is a different one; leaving the old
        // machine may drop that machine when it held only this component.
        if (machine != null && !machine.Equals(movedComponent.Machine))
        {
            RemoveComponentFromMachine(movedComponent);

            machine.MachineComponents.Add(movedComponent);
        }

        // A component whose machine no longer includes any neighbor is taken out of it.
        if (movedComponent.Machine != null &&
            !backwardMachines.Contains(movedComponent.Machine) &&
            !forwardMachines.Contains(movedComponent.Machine))
        {
            RemoveComponentFromMachine(movedComponent);
        }
    }

    private static void RemoveComponentFromMachine(DescribedMachineComponent machineComponent)
    {
        var machine = machineComponent.Machine;

        if (machine == null)
        {
            return;
        }

        // A count of at most 1 means this component is the machine's last member, so the whole
        // machine goes away.
        if (machine.MachineComponents.Count <= MIN_NUMBER_OF_COMPONENTS_IN_MACHINE)
        {
            // only one component in machine, then remove the machine from machine train

            machine.MachineComponents.Clear(); // setting component.Machine = null
            machine.MachineTrain.Machines.Remove(machine);
        }
        else
        {
            // more component, then remove the component from machine
            machine.MachineComponents.Remove(machineComponent);
        }
    }


    /// <summary>
    /// Returns a new color for the machine train.
    /// </summary>
    /// <param name="machineTrain">The machine train.</param>
    /// <param name="availableColors">The available colors.</param>
    /// <returns></returns>
    private static Color GetNewMachineColor(MachineTrain machineTrain, IEnumerable<Color> availableColors)
    {
        // Counts how many of the train's machines use each color.
        var popularMachineColors = machineTrain.Machines.Select(m => m.Color).GroupBy(c => c, c => c, (c, colors) => new { Color = c, Count = colors.Count() })
            .ToDictionary(g => g.Color, g => g.Count);

        // A copy, so removing colors here does not touch the caller's sequence.
        var currentMachineColors = new List<Color>(availableColors);

        // Walks the used colors from most to least used; ToList snapshots them because the loop
        // removes entries from the dictionary.
        foreach (var machineColorValuePair in popularMachineColors.OrderByDescending(p => p.Value).ToList())
        {
            // When the remaining used colors match the remaining available count and are all used
            // equally often, nothing is less used, so the first remaining color wins. Example:
            // available [Red, Green] with one Red and one Green machine gives Red.
            if (popularMachineColors.Count == currentMachineColors.Count && popularMachineColors.GroupBy(g => g.Value).Count() == 1)
            {
                return currentMachineColors.First();
            }

            // With a single candidate left, it is used even if taken.
            if (currentMachineColors.Count == 1)
            {
                return currentMachineColors.Single();
            }

            // Drops the most-used color from both sides and retries with the rest.
            currentMachineColors.Remove(machineColorValuePair.Key);
            popularMachineColors.Remove(machineColorValuePair.Key);
        }

        // Example: available [Red, Green, Blue] with two Red and one Green machines removes Red,
        // then Green, and returns Blue. With no machines in the train, the first available color
        // is returned; with no colors, First throws.
        return currentMachineColors.First();
    }


    /// <summary>
    /// Parse all machine component branches in machine train.
    /// </summary>
    /// <param name="machineComponent">Machine component.</param>
    /// <param name="sortedMachineComponents">The sorted machine components with order key.</param>
    /// <param name="position">The machine components position.</param>
    /// <exception cref="System.InvalidOperationException"></exception>
    private static void ParseBranches(DescribedMachineComponent machineComponent, SortedList<int, DescribedMachineComponent> sortedMachineComponents, int position)
    {
        // SortedList.Add throws on a duplicate key, but every key is either 0 or a fresh min-1 or
        // max+1.
        sortedMachineComponents.Add(position, machineComponent);

        // Unplaced backward neighbors go to the left, taken in ascending order of this component's
        // port order.
        foreach (DescribedMachineComponentConnection connection in machineComponent.BackwardConnections.Where(c => c.FromComponent != null && !sortedMachineComponents.ContainsValue(c.FromComponent)).OrderBy(c => c.ToComponentConnectionDescriptor.Order))
        {
            // The key is read at call time, so nodes deeper in a backward branch end up further
            // left: for A→B→C starting at C, B gets -1 and then A gets -2.
            ParseBranches(connection.FromComponent, sortedMachineComponents, sortedMachineComponents.Keys.Min() - 1);
        }

        // Forward neighbors are taken by descending port order. Example: X with port 1 to Y and
        // port 2 to Z places Z at 1, then Y at 2.
        foreach (var connection in machineComponent.ForwardConnections.Where(c => c.ToComponent != null && !sortedMachineComponents.ContainsValue(c.ToComponent)).OrderByDescending(c => c.FromComponentConnectionDescriptor.Order))
        {
            ParseBranches(connection.ToComponent, sortedMachineComponents, sortedMachineComponents.Keys.Max() + 1);
        }
    }

    #endregion

    #region Shaft End Update
    /// <summary>
    /// Update the shaft ends in the machine train
    /// </summary>
    /// <param name="machineTrain">The machine train</param>
    private static void UpdateShaftEnd(MachineTrain machineTrain)
    {
        // Snapshot, because the moves and deletes below change the train's component collection.
        foreach (var shaftEnd in machineTrain.MachineComponents.OfType<DescribedMachineComponent>().Where(c => c.IsShaftEnd()).ToList())
        {
            // A left shaft end should only have a forward neighbor. Anything found behind it means
            // the end has moved inward.
            if (shaftEnd.Descriptor == MachineComponentProviders.ShaftEndLeft)
            {
                var backwardconnection = shaftEnd.BackwardConnections.FirstOrDefault();
                if (backwardconnection != null)
                {
                    // The shaft end moves to the predecessor's lowest-order backward port, which
                    // is outermost again; if the predecessor has none, the shaft end is deleted.
                    var toNewConnectionDescriptor = backwardconnection.FromComponent.Descriptor.BackwardConnections.OrderBy(c => c.Order).FirstOrDefault();
                    if (toNewConnectionDescriptor != null)
                    {
                        MoveComponent(shaftEnd, backwardconnection.FromComponent, toNewConnectionDescriptor);
                    }
                    else
                    {
                        DeleteComponent(shaftEnd);
                    }
                }

                var forwardconnection = shaftEnd.ForwardConnections.FirstOrDefault();
                // A left shaft end with no forward neighbor, or facing another shaft end, serves
                // no component, so it is deleted together with that neighbor.
                if (forwardconnection == null || forwardconnection.ToComponent.IsShaftEnd())
                {
                    if (forwardconnection != null)
                    {
                        DeleteComponent(forwardconnection.ToComponent);
                    }

                    DeleteComponent(shaftEnd);
                }
            }
            else
            {
                // Mirror case for right shaft ends: something found after it moves it outward to
                // the successor's lowest-order forward port.
                var forwardconnection = shaftEnd.ForwardConnections.FirstOrDefault();
                if (forwardconnection != null)
                {
                    var toNewConnectionDescriptor = forwardconnection.ToComponent.Descriptor.ForwardConnections.OrderBy(c => c.Order).FirstOrDefault();
                    if (toNewConnectionDescriptor != null)
                    {
                        MoveComponent(shaftEnd, forwardconnection.ToComponent, toNewConnectionDescriptor);
                    }
                    else
                    {
                        DeleteComponent(shaftEnd);
                    }
                }

                var backwardconnection = shaftEnd.BackwardConnections.FirstOrDefault();
                // A right shaft end with no backward neighbor, or facing another shaft end, is
                // deleted together with that neighbor.
                if (backwardconnection == null || backwardconnection.FromComponent.IsShaftEnd())
                {
                    if (backwardconnection != null)
                    {
                        DeleteComponent(backwardconnection.FromComponent);
                    }

                    DeleteComponent(shaftEnd);
                }
            }
        }

        // Snapshot, because InsertComponent adds the new shaft ends to the collection being
        // scanned.
        foreach (var machineComponent in machineTrain.MachineComponents.OfType<DescribedMachineComponent>().ToList().Where(c => !c.IsShaftEnd()))
        {
            // Each backward port of the descriptor that no existing connection enters gets a new
            // left shaft end.
            foreach (var descriptor in machineComponent.Descriptor.BackwardConnections.Where(bd => !machineComponent.BackwardConnections.Any(bc => bc.ToComponentConnectionDescriptor.Equals(bd))))
            {
                var shaftEnd = MachineComponentsFactoryFactory.Instance.Build(MachineComponentProviders.ShaftEndLeft);
                // Inserting a shaft end does not run this update again, because InsertComponent
                // skips it for shaft ends.
                InsertComponent(machineTrain, shaftEnd, null, new ConnectionTarget(machineComponent, descriptor));
            }

            // Each forward port that no existing connection leaves gets a new right shaft end,
            // attached after it.
            foreach (var descriptor in machineComponent.Descriptor.ForwardConnections.Where(fd => !machineComponent.ForwardConnections.Any(fc => fc.FromComponentConnectionDescriptor.Equals(fd))))
            {
                var shaftEnd = MachineComponentsFactoryFactory.Instance.Build(MachineComponentProviders.ShaftEndRight);
                InsertComponent(machineTrain, shaftEnd, new ConnectionTarget(machineComponent, descriptor), null);
            }
        }
    }
    #endregion //Shaft End Update

    #endregion Private Helpers
}
