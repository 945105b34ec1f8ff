/*
 * Wraps a machinery series as axis-system data with one dimension and relays the series'
 * state-item events (added, removed, updated, cleared) to its own subscribers. The relay is wired
 * only while Active is true: the constructor subscribes when the object starts active,
 * HandleActiveStateChanged subscribes or unsubscribes on each switch, and Dispose unsubscribes
 * before base disposal. Visibility, selection, the descriptor and all three index mappings throw
 * NotSupportedException, so this type serves only as a data and event source.
 */
using System;

using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
	/// <summary>
	/// Holds a two-way link with its dimension: the constructor stores the dimension and sets the
	/// dimension's MachineData back to this object.
	/// </summary>
	public class MachineData : AxisSystemData
	{
        /// <summary>
        /// Each of the four events is re-raised with the series' collection as sender, and only
        /// while the series handlers are attached, which follows Active.
        /// </summary>
        public event EventHandler<StateItemCollection, ItemsEventArgs<ILantariaStateItem>> StateItemsAdded;
        public event EventHandler<StateItemCollection, ItemsEventArgs<ILantariaStateItem>> StateItemsRemoved;
        public event EventHandler<StateItemCollection, ItemsEventArgs<ILantariaStateItem>> StateItemsUpdated;
        public event EventHandler<StateItemCollection, EventArgs> StateItemsCleared;

		public IMachinerySeries MachinerySeries { get; }

		public MachineDataDimension Dimension { get; }

        /// <summary>
        /// HasData has no store of its own in this class and reads the series directly.
        /// </summary>
        public override bool HasData => MachinerySeries.HasData;

        public override ISeries Series => MachinerySeries;

        /// <summary>
        /// Visible, Selected and Descriptor throw on any access, so generic code that reads these
        /// members on every axis-system data object fails on machine data.
        /// </summary>
        public override bool Visible { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        public override bool Selected { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        public override AxisSystemDataDescriptor Descriptor => throw new NotSupportedException();

        public MachineData(IMachinerySeries machinerySeries, AxisSystem axisSystem, MachineDataDimension dimension, BaselineMode baselineMode, bool applySlowRollCompensation, bool isActive)
			: base(axisSystem, new[] { dimension }, baselineMode, applySlowRollCompensation, isActive)
		{
            if (machinerySeries == null)
            {
                throw new ArgumentNullException(nameof(machinerySeries));
            }

            MachinerySeries = machinerySeries;
            Dimension = dimension;
            Dimension.MachineData = this;

            // Active already holds the isActive value passed to the base constructor, so an
            // inactive instance stays unsubscribed until HandleActiveStateChanged runs.
            if (Active)
            {
                RegisterMachineUnitStateItemCollectionEvents();
            }
		}

        public override void Dispose()
        {
            // Unsubscribes unconditionally, even when the object was inactive and never
            // subscribed; with default event accessors, removing a handler that was never added
            // has no effect.
            UnregisterMachineUnitStateItemCollectionEvents();
            base.Dispose();
        }

        /// <summary>
        /// Index mapping between series and axis-system data is not supported here; this method and
        /// the two below it all throw.
        /// </summary>
        public override double GetDataLimitationIndexOffset()
        {
            throw new NotSupportedException();
        }

        public override double GetAxisSystemDataIndex(double seriesIndex)
        {
            throw new NotSupportedException();
        }

        public override bool TryGetSeriesIndex(double axisSystemDataIndex, out double seriesIndex)
        {
            throw new NotSupportedException();
        }

        protected override void HandleActiveStateChanged()
        {
            // Keeps the series subscriptions in step with Active: true adds the four handlers and
            // false removes them.
            if (Active)
            {
                RegisterMachineUnitStateItemCollectionEvents();
            }
            else
            {
                UnregisterMachineUnitStateItemCollectionEvents();
            }
        }

        protected override void HandleRebuilt()
        {
            // Nothing to do
        }

        /// <summary>
        /// Must stay balanced with the unregister method, because a second call without
        /// unregistering in between would add each handler twice and relay every event twice.
        /// </summary>
        private void RegisterMachineUnitStateItemCollectionEvents()
        {
            MachinerySeries.StateItemsAdded += OnMachineUnitStateItemCollectionItemsAdded;
            MachinerySeries.StateItemsRemoved += OnMachineUnitStateItemCollectionItemsRemoved;
            MachinerySeries.StateItemsUpdated += OnMachineUnitStateItemCollectionItemsUpdated;
            MachinerySeries.StateItemsCleared += OnMachineUnitStateItemCollectionItemsCleared;
        }

        private void UnregisterMachineUnitStateItemCollectionEvents()
        {
            MachinerySeries.StateItemsAdded -= OnMachineUnitStateItemCollectionItemsAdded;
            MachinerySeries.StateItemsRemoved -= OnMachineUnitStateItemCollectionItemsRemoved;
            MachinerySeries.StateItemsUpdated -= OnMachineUnitStateItemCollectionItemsUpdated;
            MachinerySeries.StateItemsCleared -= OnMachineUnitStateItemCollectionItemsCleared;
        }

		/// <summary>
		/// A new ItemsEventArgs is built from the incoming Items and EventType, so subscribers
		/// receive their own args instance rather than the series' one; the cleared relay, by
		/// contrast, passes its args through unchanged.
		/// </summary>
		private void OnMachineUnitStateItemCollectionItemsAdded(StateItemCollection stateItemCollection, ItemsEventArgs<ILantariaStateItem> args)
		{
            // The null-conditional operator is used here to read StateItemsAdded once and have a stable reference
            StateItemsAdded?.Invoke(stateItemCollection, new ItemsEventArgs<ILantariaStateItem>(args.Items, args.EventType));
		}

		private void OnMachineUnitStateItemCollectionItemsRemoved(StateItemCollection stateItemCollection, ItemsEventArgs<ILantariaStateItem> args)
		{
            // The null-conditional operator is used here to read StateItemsRemoved once and have a stable reference
            StateItemsRemoved?.Invoke(stateItemCollection, new ItemsEventArgs<ILantariaStateItem>(args.Items, args.EventType));
        }

        private void OnMachineUnitStateItemCollectionItemsCleared(StateItemCollection stateItemCollection, EventArgs args)
        {
            // The null-conditional operator is used here to read StateItemsCleared once and have a stable reference
            StateItemsCleared?.Invoke(stateItemCollection, args);
        }

        private  void OnMachineUnitStateItemCollectionItemsUpdated(StateItemCollection stateItemCollection, ItemsEventArgs<ILantariaStateItem> args)
        {
            // The null-conditional operator is used here to read StateItemsUpdated once and have a stable reference
            StateItemsUpdated?.Invoke(stateItemCollection, new ItemsEventArgs<ILantariaStateItem>(args.Items, args.EventType));
        }
    }
}
