using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    /// <summary>
    /// Arguments for the event signaling the addition of <see cref="MachineData"/> instances.
    /// </summary>
    public class MachineDataAddedEventArgs : EventArgs
    {
        private readonly IEnumerable<MachineData> m_machineDataList;

        /// <summary>
        /// Gets the machine data added.
        /// </summary>
        /// <value>
        /// The machine data list.
        /// </value>
        public MachineData[] MachineDataList { get { return m_machineDataList.ToArray(); } }

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineDataAddedEventArgs"/> class.
        /// </summary>
        /// <param name="machineDataList">The machine data list.</param>
        /// <exception cref="ArgumentNullException">machineDataList</exception>
        public MachineDataAddedEventArgs(IEnumerable<MachineData> machineDataList)
        {
            if (machineDataList == null) throw new ArgumentNullException(nameof(machineDataList));
            // Not copied here, so a source changed after the event is raised shows its later
            // contents.
            m_machineDataList = machineDataList;
        }
    }
}
