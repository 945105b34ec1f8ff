using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    /// <summary>
    /// Arguments for the event signaling the removal of <see cref="Curve"/>s.
    /// </summary>
    public class CurvesRemovedEventArgs : EventArgs
    {
        private readonly IEnumerable<Curve> m_curves;

        /// <summary>
        /// Gets the curves removed.
        /// </summary>
        /// <value>
        /// The curves.
        /// </value>
        public Curve[] Curves { get { return m_curves.ToArray(); } }

        /// <summary>
        /// Initializes a new instance of the <see cref="CurvesRemovedEventArgs"/> class.
        /// </summary>
        /// <param name="curves">The curves removed.</param>
        /// <exception cref="ArgumentNullException">curves</exception>
        public CurvesRemovedEventArgs(IEnumerable<Curve> curves)
        {
            if (curves == null) throw new ArgumentNullException(nameof(curves));
            // Stored as given; a lazily evaluated source is re-run on every Curves read.
            m_curves = curves;
        }
    }
}
