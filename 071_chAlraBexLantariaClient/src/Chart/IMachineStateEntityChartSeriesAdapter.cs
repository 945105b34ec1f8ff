using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Defines a surface adapter for <see cref="ChartSurface"/>, which represent a machine state.
    /// </summary>
    public interface IMachineStateEntityChartSeriesAdapter : IChartSeriesAdapter
    {
        /// <summary>
        /// Sets the line index of the corresponding adapter.
        /// </summary>
        int LineIndex { set; }

        /// <summary>
        /// Adds the given <see cref="StateItemDrawInfo"/>s to the corresponding adapter.
        /// </summary>
        /// <param name="items">Items to add</param>
        /// <param name="lineIndex">Line index of the items being added.</param>
        void AddStateItems(IEnumerable<StateItemDrawInfo> items, int lineIndex);

        /// <summary>
        /// Updates the <see cref="StateItemDrawInfo"/>s.
        /// </summary>
        /// <param name="items">Items to update.</param>
        void UpdateStateItems(IEnumerable<StateItemDrawInfo> items);

        /// <summary>
        /// Removes the <see cref="StateItemDrawInfo"/>s, which are specified with the indexes.
        /// </summary>
        /// <param name="indexes">Indexes which define the items being removed.</param>
        void RemoveStateItems(IEnumerable<int> indexes);

        /// <summary>
        /// Removes all <see cref="StateItemDrawInfo"/>.
        /// </summary>
        void ClearStateItems();

        /// <summary>
        /// Change the <see cref="StateItemDrawInfo.ToolTipText"/> for a given item in the list of items.
        /// </summary>
        /// <param name="index">Item index</param>
        /// <param name="toolTipText">New tooltip text</param>
        void UpdateToolTipText(int index, string toolTipText);

    }
}
