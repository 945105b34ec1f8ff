using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    /// <summary>
    /// Arguments for the event signaling the addition of <see cref="Curve"/>s.
    /// </summary>
    public class CurvesAddedEventArgs : EventArgs
    {
        private readonly IEnumerable<Curve> m_curves;

        /// <summary>
        /// Gets the curves added.
        /// </summary>
        /// <value>
        /// The curves.
        /// </value>
        public Curve[] Curves { get { return m_curves.ToArray(); } }

        /// <summary>
        /// Initializes a new instance of the <see cref="CurvesAddedEventArgs"/> class.
        /// </summary>
        /// <param name="curves">The curves added.</param>
        /// <exception cref="ArgumentNullException">curves</exception>
        public CurvesAddedEventArgs(IEnumerable<Curve> curves)
        {
            if (curves == null) throw new ArgumentNullException(nameof(curves));
            // The sequence is not copied, so its contents are read when Curves is called, not at
            // construction.
            m_curves = curves;
        }
    }
}
