using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    /// <summary>
    /// Arguments for the event signaling a curve points addition.
    /// </summary>
    public class CurvePointsAddedEventArgs : EventArgs
    {
        private readonly int[] m_indexes;

        /// <summary>
        /// Gets the point indexes added to the curve.
        /// </summary>
        /// <value>
        /// The indexes.
        /// </value>
        public int[] Indexes { get { return m_indexes; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="CurvePointsAddedEventArgs"/> class.
        /// </summary>
        /// <param name="indexes">The indexes of the curve points added.</param>
        /// <exception cref="ArgumentNullException">indexes is null.</exception>
        public CurvePointsAddedEventArgs(IEnumerable<int> indexes)
        {
            if (indexes == null) throw new ArgumentNullException(nameof(indexes));
            // The indexes are copied at construction, so later changes to the source do not reach
            // subscribers; the array itself is shared and mutable.
            m_indexes = indexes.ToArray();
        }
    }
}
