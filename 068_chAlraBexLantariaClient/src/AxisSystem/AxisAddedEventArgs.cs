using System;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    /// <summary>
    /// Notice that an axis was added under the given identifier; the axis is never null.
    /// </summary>
    public class AxisAddedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the axis identifier.
        /// </summary>
        /// <value>The axis identifier.</value>
        public AxisId AxisId { get; }

        /// <summary>
        /// Gets the new axis.
        /// </summary>
        /// <value>The axis.</value>
        public Axis Axis { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisAddedEventArgs"/> class.
        /// </summary>
        /// <param name="axisId">The axis id.</param>
        /// <param name="axis">The axis.</param>
        /// <exception cref="ArgumentNullException">axis</exception>
        public AxisAddedEventArgs(AxisId axisId, Axis axis)
        {
            // The identifier is not checked, only the axis.
            if (axis == null) throw new ArgumentNullException(nameof(axis));
            AxisId = axisId;
            Axis = axis;
        }
    }
}
