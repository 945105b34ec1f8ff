using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    /// <summary>
    /// Arguments for the event including the <see cref="IAxisSystemElement"/>s added.
    /// </summary>
    public class AxisSystemElementsAddedEventArgs : EventArgs
    {
        private readonly IEnumerable<IAxisSystemElement> m_elements;

        /// <summary>
        /// Gets the added axis system elements.
        /// </summary>
        /// <value>
        /// The elements.
        /// </value>
        public IEnumerable<IAxisSystemElement> Elements { get { return m_elements; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisSystemElementsAddedEventArgs"/> class.
        /// </summary>
        /// <param name="elements">The added elements.</param>
        /// <exception cref="ArgumentNullException">elements is null.</exception>
        public AxisSystemElementsAddedEventArgs(IEnumerable<IAxisSystemElement> elements)
        {
            if (elements == null) throw new ArgumentNullException(nameof(elements));
            // The sequence is kept as given, not copied, so a lazy or later changed sequence is
            // read when Elements is enumerated.
            m_elements = elements;
        }
    }
}
