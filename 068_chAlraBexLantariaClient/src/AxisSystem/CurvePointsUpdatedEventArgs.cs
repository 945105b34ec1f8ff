using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    /// <summary>
    /// Arguments for the event signaling a points update for <see cref="Curve"/>.
    /// </summary>
    public class CurvePointsUpdatedEventArgs : EventArgs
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
        /// Initializes a new instance of the <see cref="CurvePointsUpdatedEventArgs"/> class.
        /// </summary>
        /// <param name="indexes">The indexes.</param>
        /// <exception cref="ArgumentNullException">indexes is null.</exception>
        public CurvePointsUpdatedEventArgs(IEnumerable<int> indexes)
        {
            if (indexes == null) throw new ArgumentNullException(nameof(indexes));
            // Copying fixes the indexes at event time; duplicates and order are kept as given.
            m_indexes = indexes.ToArray();
        }

    }
}
