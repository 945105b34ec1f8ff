/*
 * Pairs the sets of axis system data added and removed in one change. Both sets are required and
 * are kept as the given references.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    public class AxisSystemDataNotificationInfo
    {
        public IEnumerable<AxisSystemData> AddedAxisSystemDataCollection { get; private set; }

        public IEnumerable<AxisSystemData> RemovedAxisSystemDataCollection { get; private set; }

        /// <summary>
        /// A null for either argument throws ArgumentNullException. Empty sequences are accepted,
        /// so a change with only additions or only removals passes an empty set for the other side.
        /// </summary>
        public AxisSystemDataNotificationInfo(IEnumerable<AxisSystemData> addedAxisSystemDataCollection, IEnumerable<AxisSystemData> removedAxisSystemDataCollection)
        {
            if (addedAxisSystemDataCollection == null)
            {
                throw new System.ArgumentNullException("addedAxisSystemDataCollection");
            }
            if (removedAxisSystemDataCollection == null)
            {
                throw new System.ArgumentNullException("removedAxisSystemDataCollection");
            }

            AddedAxisSystemDataCollection = addedAxisSystemDataCollection;
            RemovedAxisSystemDataCollection = removedAxisSystemDataCollection;
        }
    }
}
