using System;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    /// <summary>
    /// Notice that an axis was removed under the given identifier; the axis is never null.
    /// </summary>
    public class AxisRemovedEventArgs : EventArgs
    {
        private readonly AxisId m_axisId;
        private readonly Axis m_axis;

        /// <summary>
        /// Gets the axis identifier.
        /// </summary>
        /// <value>The axis identifier.</value>
        public AxisId AxisId { get { return m_axisId; } }

        /// <summary>
        /// Gets the axis.
        /// </summary>
        /// <value>The axis.</value>
        public Axis Axis { get { return m_axis; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisRemovedEventArgs"/> class.
        /// </summary>
        /// <param name="axisId">The axis identifier.</param>
        /// <param name="axis">The axis.</param>
        /// <exception cref="ArgumentNullException">axis</exception>
        public AxisRemovedEventArgs(AxisId axisId, Axis axis)
        {
            // Only the axis is checked; the identifier is stored as given.
            if (axis == null) throw new ArgumentNullException(nameof(axis));

            m_axisId = axisId;
            m_axis = axis;
        }
    }
}
