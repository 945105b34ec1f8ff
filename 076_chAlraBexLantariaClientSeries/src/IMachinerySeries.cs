using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Defines a series with state groups.
    /// </summary>
    public interface IMachinerySeries : ISeries, IDisposable
    {
        /// <summary>
        /// Will occur when <see cref="ILantariaStateItem"/>s have been added.
        /// </summary>
        event EventHandler<StateItemCollection, ItemsEventArgs<ILantariaStateItem>> StateItemsAdded;

        /// <summary>
        /// Will occur when <see cref="ILantariaStateItem"/>s have been removed.
        /// </summary>
        event EventHandler<StateItemCollection, ItemsEventArgs<ILantariaStateItem>> StateItemsRemoved;

        /// <summary>
        /// Will occur when <see cref="ILantariaStateItem"/>s have been updated.
        /// </summary>
        event EventHandler<StateItemCollection, ItemsEventArgs<ILantariaStateItem>> StateItemsUpdated;

        /// <summary>
        /// Will occur when all <see cref="ILantariaStateItem"/>s have been removed.
        /// </summary>
        event EventHandler<StateItemCollection, System.EventArgs> StateItemsCleared;

        /// <summary>
        /// Gets the state group owner.
        /// </summary>
        /// <value>The state group owner.</value>
        Common.Configuration.Machinery.IStateGroupOwner StateGroupOwner { get; }
        /// <summary>
        /// Unlike StateGroupOwner, this returns only the state items of the specific machine.
        /// </summary>
        IEnumerable<ILantariaStateItem> GetAllStateItemsForSpecificMachine();
    }
}
