using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.AxisSystem;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Base interface for X axis <see cref="IAxisAdapter"/>s that are used in <see cref="BarChart"/>s.
    /// </summary>
    public interface IBarXAxisAdapter : IAxisAdapter
    {
        /// <summary>
        /// Add a label to the axis
        /// </summary>
        /// <param name="valueAxisCustomLabel">Label to add</param>
        void AddCustomLabel(ValueAxisCustomLabel valueAxisCustomLabel);

        /// <summary>
        /// Add a range of custom labels.
        /// </summary>
        /// <param name="valueAxisCustomLabels">Labels to add</param>
        void AddCustomLabels(IEnumerable<ValueAxisCustomLabel> valueAxisCustomLabels);

        /// <summary>
        /// Remove a label from the axis
        /// </summary>
        /// <param name="valueAxisCustomLabel">Label to remove</param>
        void RemoveCustomLabel(ValueAxisCustomLabel valueAxisCustomLabel);

        /// <summary>
        /// Clear all custom labels.
        /// </summary>
        void ClearCustomLabels();
    }
}
