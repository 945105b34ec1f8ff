using System;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Owner of charts that raises modification and ranking events and exposes the plot's name
    /// manager and current action.
    /// </summary>
    public interface IChartOwner
    {
        /// <summary>
        /// Resulting ranking information for the <see cref="Series"/>.
        /// </summary>
        event EventHandler<IChartOwner, EventArgs<IDictionary<int, int>>> EndUpdateRanks;

        /// <summary>
        /// Indicates that a modification has started.
        /// </summary>
        event EventHandler<IChartOwner, EventArgs> BeginModification;

        /// <summary>
        /// Indicates that a modification has stopped.
        /// </summary>
        event EventHandler<IChartOwner, EventArgs> EndModification;

        /// <summary>
        /// Returns the <see cref="HierarchicalNameManager"/> for this <see cref="Plot"/>.
        /// </summary>
        HierarchicalNameManager HierarchicalNameManager { get; }

        /// <summary>
        /// Returns the active <see cref="PlotAction"/>.
        /// </summary>
        PlotAction ActivePlotAction { get; }
    }
}
