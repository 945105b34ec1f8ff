using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    /// <summary>
    /// Arguments for the event signaling that some points where removed from a <see cref="Curve"/>.
    /// </summary>
    public class CurvePointsRemovedEventArgs : EventArgs
    {
        private readonly int[] m_indexes;

        /// <summary>
        /// Gets the indexes.
        /// </summary>
        /// <value>
        /// The indexes.
        /// </value>
        public int[] Indexes { get { return m_indexes; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="CurvePointsRemovedEventArgs"/> class.
        /// </summary>
        /// <param name="indexes">The indexes.</param>
        /// <exception cref="ArgumentNullException">indexes is null.</exception>
        public CurvePointsRemovedEventArgs(IEnumerable<int> indexes)
        {
            if (indexes == null) throw new ArgumentNullException(nameof(indexes));
            // Copied here into an array; an empty sequence gives an empty array, never null.
            m_indexes = indexes.ToArray();
        }
    }
}
