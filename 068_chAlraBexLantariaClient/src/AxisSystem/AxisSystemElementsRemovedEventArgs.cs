using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    /// <summary>
    /// Arguments for the event signaling the removal of <see cref="IAxisSystemElement"/>s.
    /// </summary>
    public class AxisSystemElementsRemovedEventArgs : EventArgs
    {
        private readonly IEnumerable<IAxisSystemElement> m_elements;

        /// <summary>
        /// Gets the removed axis system elements.
        /// </summary>
        /// <value>
        /// The elements.
        /// </value>
        public IEnumerable<IAxisSystemElement> Elements { get { return m_elements; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisSystemElementsRemovedEventArgs"/> class.
        /// </summary>
        /// <param name="elements">The removed <see cref="IAxisSystemElement"/>s.</param>
        /// <exception cref="ArgumentNullException">elements is null.</exception>
        public AxisSystemElementsRemovedEventArgs(IEnumerable<IAxisSystemElement> elements)
        {
            if (elements == null) throw new ArgumentNullException(nameof(elements));
            // The sequence is kept as given, not copied, so subscribers see its state when they
            // enumerate it, not when the event was raised.
            m_elements = elements;
        }
    }
}
