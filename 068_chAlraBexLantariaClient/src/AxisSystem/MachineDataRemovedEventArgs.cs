using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    /// <summary>
    /// Arguments for the event signaling the removal of <see cref="MachineData"/> instances.
    /// </summary>
    public class MachineDataRemovedEventArgs : EventArgs
    {
        private readonly IEnumerable<MachineData> m_machineDataList;

        /// <summary>
        /// Gets the machine data removed.
        /// </summary>
        /// <value>
        /// The machine data list.
        /// </value>
        public MachineData[] MachineDataList { get { return m_machineDataList.ToArray(); } }

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineDataRemovedEventArgs"/> class.
        /// </summary>
        /// <param name="machineDataList">The machine data list.</param>
        /// <exception cref="ArgumentNullException">machineDataList</exception>
        public MachineDataRemovedEventArgs(IEnumerable<MachineData> machineDataList)
        {
            if (machineDataList == null) throw new ArgumentNullException(nameof(machineDataList));
            // The sequence is stored as given; only null is rejected.
            m_machineDataList = machineDataList;
        }
    }
}
