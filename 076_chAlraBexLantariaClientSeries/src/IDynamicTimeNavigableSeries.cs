using System;

namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Defines a dynamic series that supports navigation to a specific data item as rendered within a chart given a timestamp.
    /// </summary>
    public interface IDynamicTimeNavigableSeries : ITimeNavigableSeries
    {
        /// <summary>
        /// Gets or sets a value indicating how the data items are selected.
        /// </summary>
        DataSettingMode DataSettingMode { get; set; }

        /// <summary>
        /// Changes the currently selected data item to the nearest to the <paramref name="timestamp"/>.
        /// </summary>
        /// <param name="timestamp">The timestamp.</param>
        void SetDataItem(DateTime timestamp);
    }
}
