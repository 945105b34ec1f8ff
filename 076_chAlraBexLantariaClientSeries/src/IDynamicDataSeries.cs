using System;

namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Defines a series that can be ordered by a number index and has a generic time-stamp.
    /// </summary>
    public interface IDynamicDataSeries : ISeries1Index, IDataSeries, IEquatable<IDataSeries>, ISeries, IDisposable
    {
        /// <summary>
        /// Gets the time-stamp.
        /// </summary>
        DateTime? Timestamp { get; }

        /// <summary>
        /// Gets or sets a value indicating how the data items are selected.
        /// </summary>
        DataSettingMode DataSettingMode { get; set; }

        /// <summary>
        /// Gets a value indicating if a given ordered element has the rotation speed associated.
        /// </summary>
        /// <returns><c>True</c>, when the element has the rotation speed; otherwise, <c>False</c>.</returns>
        bool HasRotationSpeed();

        /// <summary>
        /// Gets the rotation speed for the given unit.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <returns>The rotation speed.</returns>
        float GetRotationSpeed(Unit unit);
    }
}
