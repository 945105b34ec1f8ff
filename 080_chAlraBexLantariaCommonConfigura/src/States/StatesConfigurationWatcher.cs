/*
 * Keeps a set of event subscriptions in step with the configuration's machinery tree and raises
 * StateConfigurationChanged whenever anything that affects machine states changes. The constructor
 * first snapshots the active machine states, then registers every machinery container found plus
 * the configuration itself. Registering a container registers the trains beneath it, and
 * registering a train registers its machines and hooks its custom and transient state slot
 * collections. Collection-change handlers add or drop subscriptions as children are added,
 * removed, replaced or cleared, and slot-collection changes rebuild the list of active states.
 * Dispose removes the handlers from everything still tracked.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Common.Configuration.States
{
    /// <summary>
    /// Watches the machinery tree of one configuration; the four lists hold exactly what currently
    /// has a handler attached, so unregistering can find it again.
    /// </summary>
    public class StatesConfigurationWatcher : IDisposable
    {
        /// <summary>
        /// Raised with EventArgs.Empty and no detail of what changed, so listeners must re-read
        /// whatever they show.
        /// </summary>
        public event EventHandler StateConfigurationChanged;

        /// <summary>
        /// Root used both for the initial container walk and every rebuild of the active machine
        /// states.
        /// </summary>
        private readonly ICymeDorConfiguration _configuration;
        private readonly List<IMachineryContainer> _machineryContainers = new List<IMachineryContainer>();
        private readonly List<MachineTrain> _machineTrains = new List<MachineTrain>();
        private readonly List<Machine> _machines = new List<Machine>();
        /// <summary>
        /// Active machine states whose PropertyChanged is hooked; the whole list is replaced on
        /// each rebuild rather than patched.
        /// </summary>
        private readonly List<IMachineState> _machineStates = new List<IMachineState>();

        public StatesConfigurationWatcher(ICymeDorConfiguration configuration)
        {
            _configuration = configuration;
            // Rebuilding the states needs only _configuration, so it can run before any container
            // is registered.
            UpdateMachineStatesEventsRegistration();
            (from mc in configuration.FindAllChildrenOfType<IMachineryContainer>()
             select mc).Concat(new[] { configuration }).ForEach(RegisterMachineryContainer);
        }

        public void Dispose()
        {
            // Each Unregister call removes its item from the list being walked, so the walk runs
            // over a copy; changing a list while its own ForEach runs throws.
            _machineryContainers.ToList().ForEach(UnregisterMachineryContainer);
            // Trains and machines are mostly unregistered already by the container pass; removing
            // an absent item or an unattached handler does nothing, so repeating it is harmless.
            _machineTrains.ToList().ForEach(UnregisterMachineTrain);
            _machines.ToList().ForEach(UnregisterMachine);
            // UnregisterMachineStateEvents does not touch _machineStates, so no copy is needed
            // here.
            _machineStates.ForEach(UnregisterMachineStateEvents);
        }

        /// <summary>
        /// Tracks the container, listens for changes to its direct children, then registers the
        /// trains found beneath it.
        /// </summary>
        private void RegisterMachineryContainer(IMachineryContainer machineryContainer)
        {
            _machineryContainers.Add(machineryContainer);
            machineryContainer.MachineryContainerChildren.CollectionChanged += OnMachineryContainerChildrenCollectionChanged;
            // Trains found under nested containers are reached through each enclosing container,
            // since FindAllChildrenOfType is also called for each nested container. A train that is
            // already tracked is skipped by RegisterMachineTrain.
            machineryContainer.FindAllChildrenOfType<MachineTrain>().ForEach(RegisterMachineTrain);
        }

        /// <summary>
        /// Mirror of RegisterMachineryContainer, detaching the children handler and every train
        /// beneath the container.
        /// </summary>
        private void UnregisterMachineryContainer(IMachineryContainer machineryContainer)
        {
            _machineryContainers.Remove(machineryContainer);
            machineryContainer.MachineryContainerChildren.CollectionChanged -= OnMachineryContainerChildrenCollectionChanged;
            machineryContainer.FindAllChildrenOfType<MachineTrain>().ForEach(UnregisterMachineTrain);
        }

        private void RegisterMachineTrain(MachineTrain machineTrain)
        {
            // Returning early keeps handlers from being attached twice; a second += would make
            // each event from this train fire the handlers twice.
            if (_machineTrains.Contains(machineTrain))
            {
                return;
            }
            _machineTrains.Add(machineTrain);
            // Later additions to or removals from the train's machines are handled by
            // OnMachinesCollectionChanged; existing machines are registered on the next line.
            machineTrain.Machines.CollectionChanged += OnMachinesCollectionChanged;
            machineTrain.Machines.ForEach(RegisterMachine);
            // Trains carry their own states container, so their slot collections are hooked as
            // well as those of each machine.
            machineTrain.MachineStatesContainer.CustomMachineStatesSlotCollection.ActiveElementsChanged +=
                OnCustomMachineStatesActiveElementsChanged;
            machineTrain.MachineStatesContainer.TransientMachineStatesSlotCollection.ActiveElementsChanged +=
                OnTransientMachineStatesActiveElementsChanged;
        }

        /// <summary>
        /// No membership check is needed: removing a train that is not tracked and detaching
        /// unattached handlers both do nothing.
        /// </summary>
        private void UnregisterMachineTrain(MachineTrain machineTrain)
        {
            _machineTrains.Remove(machineTrain);
            machineTrain.Machines.CollectionChanged -= OnMachinesCollectionChanged;
            machineTrain.Machines.ForEach(UnregisterMachine);
            machineTrain.MachineStatesContainer.CustomMachineStatesSlotCollection.ActiveElementsChanged -=
                OnCustomMachineStatesActiveElementsChanged;
            machineTrain.MachineStatesContainer.TransientMachineStatesSlotCollection.ActiveElementsChanged -=
                OnTransientMachineStatesActiveElementsChanged;
        }

        /// <summary>
        /// Machines share the same two slot-collection handlers as trains, so a change on either
        /// level leads to the same rebuild.
        /// </summary>
        private void RegisterMachine(Machine machine)
        {
            _machines.Add(machine);
            machine.MachineStatesContainer.CustomMachineStatesSlotCollection.ActiveElementsChanged +=
                OnCustomMachineStatesActiveElementsChanged;
            machine.MachineStatesContainer.TransientMachineStatesSlotCollection.ActiveElementsChanged +=
                OnTransientMachineStatesActiveElementsChanged;
        }

        private void UnregisterMachine(Machine machine)
        {
            _machines.Remove(machine);
            machine.MachineStatesContainer.CustomMachineStatesSlotCollection.ActiveElementsChanged -=
                OnCustomMachineStatesActiveElementsChanged;
            machine.MachineStatesContainer.TransientMachineStatesSlotCollection.ActiveElementsChanged -=
                OnTransientMachineStatesActiveElementsChanged;
        }

        /// <summary>
        /// Keeps subscriptions current for containers and trains added directly to or removed
        /// directly from a watched container.
        /// </summary>
        private void OnMachineryContainerChildrenCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    e.NewItems.OfType<IMachineryContainer>().ForEach(RegisterMachineryContainer);
                    e.NewItems.OfType<MachineTrain>().ForEach(RegisterMachineTrain);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    e.OldItems.OfType<IMachineryContainer>().ForEach(UnregisterMachineryContainer);
                    e.OldItems.OfType<MachineTrain>().ForEach(UnregisterMachineTrain);
                    break;
                // New items are registered before old ones are unregistered.
                case NotifyCollectionChangedAction.Replace:
                    e.NewItems.OfType<IMachineryContainer>().ForEach(RegisterMachineryContainer);
                    e.NewItems.OfType<MachineTrain>().ForEach(RegisterMachineTrain);
                    e.OldItems.OfType<IMachineryContainer>().ForEach(UnregisterMachineryContainer);
                    e.OldItems.OfType<MachineTrain>().ForEach(UnregisterMachineTrain);
                    break;
                case NotifyCollectionChangedAction.Move:
                    // A move only reorders children, so nothing is re-subscribed and the return
                    // also skips raising the event.
                    return;
                // A Reset carries no OldItems, so the items that were removed come from the
                // sender. The sender must implement ILantariaNotifyCollectionChanged, or the cast
                // throws.
                case NotifyCollectionChangedAction.Reset:
                    var senderAsLantariaCollection = ((ILantariaNotifyCollectionChanged)sender);
                    senderAsLantariaCollection.ClearedItems.OfType<IMachineryContainer>().ForEach(UnregisterMachineryContainer);
                    senderAsLantariaCollection.ClearedItems.OfType<MachineTrain>().ForEach(UnregisterMachineTrain);
                    break;
                default:
                    // Any action value other than the five handled ones throws.
                    throw new ArgumentOutOfRangeException();
            }
            // Raised only after the subscriptions are updated, so a listener that walks the tree
            // sees the new children tracked.
            StateConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Same scheme as the container handler, applied to a train's Machines collection.
        /// </summary>
        private void OnMachinesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    e.NewItems.OfType<Machine>().ForEach(RegisterMachine);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    e.OldItems.OfType<Machine>().ForEach(UnregisterMachine);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    e.NewItems.OfType<Machine>().ForEach(RegisterMachine);
                    e.OldItems.OfType<Machine>().ForEach(UnregisterMachine);
                    break;
                case NotifyCollectionChangedAction.Move:
                    return;
                // As for containers, the cleared machines come from the sender's ClearedItems. The
                // sender must implement ILantariaNotifyCollectionChanged.
                case NotifyCollectionChangedAction.Reset:
                    ((ILantariaNotifyCollectionChanged)sender).ClearedItems.OfType<Machine>().ForEach(UnregisterMachine);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            StateConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Which states are active may have changed, so the state list is rebuilt before listeners
        /// are told.
        /// </summary>
        private void OnCustomMachineStatesActiveElementsChanged(ISlotCollection sender, SlotCollectionActiveElementsChangedEventArgs args)
        {
            UpdateMachineStatesEventsRegistration();
            StateConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnTransientMachineStatesActiveElementsChanged(ISlotCollection sender, SlotCollectionActiveElementsChangedEventArgs args)
        {
            UpdateMachineStatesEventsRegistration();
            StateConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Detaches and clears every tracked state, then searches beneath each direct child of the
        /// configuration and hooks only states whose IsActive is true. With three states hooked and
        /// one turned inactive, all three are detached and two are hooked again.
        /// </summary>
        private void UpdateMachineStatesEventsRegistration()
        {
            _machineStates.ForEach(UnregisterMachineStateEvents);
            _machineStates.Clear();
            foreach (var ms in _configuration.MachineryContainerChildren
                .SelectMany(c => c.FindAllChildrenOfType<IMachineState>()).Where(ms => ms.IsActive))
            {
                _machineStates.Add(ms);
                RegisterMachineStateEvents(ms);
            }
        }

        private void RegisterMachineStateEvents(IMachineState machineState)
        {
            machineState.PropertyChanged += OnMachineStatesPropertyChanged;
        }

        private void UnregisterMachineStateEvents(IMachineState machineState)
        {
            machineState.PropertyChanged -= OnMachineStatesPropertyChanged;
        }

        /// <summary>
        /// Only Color and Name changes are passed on; every other property name, and any difference
        /// in case, is ignored.
        /// </summary>
        private void OnMachineStatesPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Color":
                case "Name":
                    StateConfigurationChanged?.Invoke(this, EventArgs.Empty);
                    break;
            }
        }
    }
}
