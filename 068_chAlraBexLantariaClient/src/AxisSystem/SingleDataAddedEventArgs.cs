using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    /// <summary>
    /// Arguments for the event signaling the addition of <see cref="SingleData"/> instances.
    /// </summary>
    public class SingleDataAddedEventArgs : EventArgs
    {
        private readonly IEnumerable<SingleData> m_singleDataList;

        /// <summary>
        /// Gets the single data added.
        /// </summary>
        /// <value>
        /// The single data list.
        /// </value>
        public SingleData[] SingleDataList { get { return m_singleDataList.ToArray(); } }

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleDataAddedEventArgs"/> class.
        /// </summary>
        /// <param name="singleDataList">The single data list.</param>
        /// <exception cref="ArgumentNullException">singleDataList</exception>
        public SingleDataAddedEventArgs(IEnumerable<SingleData> singleDataList)
        {
            if (singleDataList == null) throw new ArgumentNullException(nameof(singleDataList));
            // Not copied, so the list reflects the source as it is when enumerated.
            m_singleDataList = singleDataList;
        }
    }
}
