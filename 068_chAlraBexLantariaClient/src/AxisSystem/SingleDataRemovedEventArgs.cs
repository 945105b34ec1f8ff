using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    /// <summary>
    /// Arguments for the event signaling the removal of <see cref="SingleData"/> instances.
    /// </summary>
    public class SingleDataRemovedEventArgs : EventArgs
    {
        private readonly IEnumerable<SingleData> m_singleDataList;

        /// <summary>
        /// Gets the single data removed.
        /// </summary>
        /// <value>
        /// The single data list.
        /// </value>
        public SingleData[] SingleDataList { get { return m_singleDataList.ToArray(); } }

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleDataRemovedEventArgs"/> class.
        /// </summary>
        /// <param name="singleDataList">The single data list.</param>
        /// <exception cref="ArgumentNullException">singleDataList</exception>
        public SingleDataRemovedEventArgs(IEnumerable<SingleData> singleDataList)
        {
            if (singleDataList == null) throw new ArgumentNullException(nameof(singleDataList));
            // The sequence is kept as given; only null is rejected.
            m_singleDataList = singleDataList;
        }
    }
}
