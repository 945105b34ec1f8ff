using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Controller for an axis properties pane that keeps a set of AxisPropertiesItem objects.
    /// Adding the same item twice or removing an absent one throws ArgumentException.
    /// ClearAllAxisPropertiesItems removes everything without throwing, even when the set is empty.
    /// </summary>
    public interface IAxisPaneController : IPlotPropertiesController
    {
        /// <summary>
        /// Gets all <see cref="AxisPropertiesItem"/> of this 
        /// <see cref="IAxisPaneController"/>
        /// </summary>
        IEnumerable<AxisPropertiesItem> AxisPropertiesItems { get; }

        /// <summary>
        /// Adds an <see cref="AxisPropertiesItem"/>.
        /// </summary>
        /// <param name="axisPropertiesItem">Item to be added.</param>
        /// <exception cref="ArgumentException">When the given item was already added before.</exception>
        void AddAxisPropertiesItem(AxisPropertiesItem axisPropertiesItem);

        /// <summary>
        /// Removes an <see cref="AxisPropertiesItem"/>.
        /// </summary>
        /// <param name="axisPropertiesItem">Item to be removed.</param>
        /// <exception cref="ArgumentException">When the given item was not added before.</exception>
        void RemoveAxisPropertiesItem(AxisPropertiesItem axisPropertiesItem);

        /// <summary>
        /// Removes all <see cref="AxisPropertiesItem"/>.
        /// </summary>
        void ClearAllAxisPropertiesItems();
    }
}
