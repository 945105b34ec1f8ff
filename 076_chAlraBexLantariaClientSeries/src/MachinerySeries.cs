/*
 * Exposes the machine-unit state items that belong to one state group owner, as a series with no
 * data entity. Filtering compares each item's entity identifier with the state entities of the
 * owner's current state group. Because that group is fetched again on every query, membership is
 * never cached. When a collection is supplied, its four change events are subscribed in the
 * constructor and re-raised as this series' events, carrying only matching items; Dispose removes
 * those subscriptions. HasData additionally requires a matching item whose state value equals the
 * machine-state True value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.States;

namespace ch.AlraBex.Lantaria.Client.Series
{
	public class MachinerySeries : SeriesBase, IMachinerySeries, ISeries, IDisposable
	{
		/// <summary>
		/// This collection is supplied by the caller and may be null. This class only reads it and
		/// subscribes to its events.
		/// </summary>
		private readonly StateItemCollection _machineUnitStateItemCollection;

		public IStateGroupOwner StateGroupOwner { get; }

		public override IConfigurationNode ConfigurationNode => StateGroupOwner;

		public override HierarchicalNamedNode HierarchicalNamedNode { get; }

		public string ProcessingBlockAndDataEntityName => string.Empty;

		public string DataEntityName => string.Empty;

		/// <summary>
		/// True only when at least one item both belongs to the owner's state group and has a
		/// StateValue equal to MachineState.True. A null state group makes every item fail, so the
		/// result is then false.
		/// </summary>
		public override bool HasData => _machineUnitStateItemCollection != null && _machineUnitStateItemCollection.StateItems.Any((ILantariaStateItem i) => (StateGroupOwner.GetStatesGroup()?.GetStateEntities().Any((ILantariaStateEntity e) => e.Identifier.Equals(i.Identifier.EntityIdentifier, true)) ?? false) && object.Equals(i.StateValue, StatesDefinitionProvider.MachineState.True));

		public event ch.AlraBex.Lantaria.EventHandler<StateItemCollection, ItemsEventArgs<ILantariaStateItem>> StateItemsAdded;

		public event ch.AlraBex.Lantaria.EventHandler<StateItemCollection, ItemsEventArgs<ILantariaStateItem>> StateItemsRemoved;

		public event ch.AlraBex.Lantaria.EventHandler<StateItemCollection, ItemsEventArgs<ILantariaStateItem>> StateItemsUpdated;

		public event ch.AlraBex.Lantaria.EventHandler<StateItemCollection, System.EventArgs> StateItemsCleared;

		public MachinerySeries(IStateGroupOwner stateGroupOwner, ISeriesDataIdentifier dataIdentifier, StateItemCollection machineUnitStateItemCollection)
			: base(dataIdentifier)
		{
			StateGroupOwner = stateGroupOwner;
			_machineUnitStateItemCollection = machineUnitStateItemCollection;
			// The collection may be null, in which case nothing is subscribed; HasData is then
			// false and GetAllStateItemsForSpecificMachine returns no items.
			if (_machineUnitStateItemCollection != null)
			{
				RegisterMachineUnitStateItemCollection();
			}
			HierarchicalNamedNode = new HierarchicalNamedNode(stateGroupOwner, string.Empty, string.Empty);
		}

		public override void Dispose()
		{
			// Unsubscribing stops this series from receiving and forwarding collection events. The
			// null check inside covers the case where nothing was ever subscribed.
			UnregisterMachineUnitStateItemCollection();
		}

		public IEnumerable<ILantariaStateItem> GetAllStateItemsForSpecificMachine()
		{
			if (_machineUnitStateItemCollection == null)
			{
				return Enumerable.Empty<ILantariaStateItem>();
			}
			return FilterStateItemsForSpecificMachine(_machineUnitStateItemCollection.StateItems);
		}

		public IEnumerable<ILantariaStateItem> FilterStateItemsForSpecificMachine(IEnumerable<ILantariaStateItem> stateItems)
		{
			// This is a deferred LINQ query: GetStatesGroup is called for each item every time the
			// result is enumerated. The forwarded sequence therefore reflects group membership at
			// the moment a subscriber enumerates it. A null group excludes every item.
			return stateItems.Where((ILantariaStateItem i) => StateGroupOwner.GetStatesGroup()?.GetStateEntities().Any((ILantariaStateEntity e) => e.Identifier.Equals(i.Identifier.EntityIdentifier, true)) ?? false);
		}

		private void RegisterMachineUnitStateItemCollection()
		{
			_machineUnitStateItemCollection.ItemsAdded += OnMachineUnitStateItemCollectionItemsAdded;
			_machineUnitStateItemCollection.ItemsRemoved += OnMachineUnitStateItemCollectionItemsRemoved;
			_machineUnitStateItemCollection.ItemsUpdated += OnMachineUnitStateItemCollectionItemsUpdated;
			_machineUnitStateItemCollection.ItemsCleared += OnMachineUnitStateItemCollectionItemsCleared;
		}

		private void UnregisterMachineUnitStateItemCollection()
		{
			if (_machineUnitStateItemCollection != null)
			{
				_machineUnitStateItemCollection.ItemsAdded -= OnMachineUnitStateItemCollectionItemsAdded;
				_machineUnitStateItemCollection.ItemsRemoved -= OnMachineUnitStateItemCollectionItemsRemoved;
				_machineUnitStateItemCollection.ItemsUpdated -= OnMachineUnitStateItemCollectionItemsUpdated;
				_machineUnitStateItemCollection.ItemsCleared -= OnMachineUnitStateItemCollectionItemsCleared;
			}
		}

		private void OnMachineUnitStateItemCollectionItemsAdded(StateItemCollection stateItemCollection, ItemsEventArgs<ILantariaStateItem> args)
		{
			// Items outside the owner's state group are dropped. If none remain no event is
			// raised, so subscribers never receive an empty batch. The original event type is
			// carried over.
			IEnumerable<ILantariaStateItem> enumerable = FilterStateItemsForSpecificMachine(args.Items);
			if (enumerable.Any())
			{
				this.StateItemsAdded?.Invoke(stateItemCollection, new ItemsEventArgs<ILantariaStateItem>(enumerable, args.EventType));
			}
		}

		private void OnMachineUnitStateItemCollectionItemsRemoved(StateItemCollection stateItemCollection, ItemsEventArgs<ILantariaStateItem> args)
		{
			// The same filtering and empty-batch suppression applies as for added items.
			IEnumerable<ILantariaStateItem> enumerable = FilterStateItemsForSpecificMachine(args.Items);
			if (enumerable.Any())
			{
				this.StateItemsRemoved?.Invoke(stateItemCollection, new ItemsEventArgs<ILantariaStateItem>(enumerable, args.EventType));
			}
		}

		private void OnMachineUnitStateItemCollectionItemsCleared(StateItemCollection stateItemCollection, System.EventArgs args)
		{
			// Clears are forwarded without filtering, since System.EventArgs carries no items to
			// test against the group.
			this.StateItemsCleared?.Invoke(stateItemCollection, args);
		}

		private void OnMachineUnitStateItemCollectionItemsUpdated(StateItemCollection stateItemCollection, ItemsEventArgs<ILantariaStateItem> args)
		{
			// The same filtering and empty-batch suppression applies as for added items.
			IEnumerable<ILantariaStateItem> enumerable = FilterStateItemsForSpecificMachine(args.Items);
			if (enumerable.Any())
			{
				this.StateItemsUpdated?.Invoke(stateItemCollection, new ItemsEventArgs<ILantariaStateItem>(enumerable, args.EventType));
			}
		}
	}
}
