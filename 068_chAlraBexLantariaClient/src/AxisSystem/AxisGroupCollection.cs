/*
 * Holds one axis group for each of the three Y-axis modes, plus a separate shared group, and
 * enumerates the axes of all of them as one set. The indexer returns the group for a mode and
 * throws for any mode not seeded in the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    public class AxisGroupCollection : IEnumerable<Axis>
    {
        private readonly Dictionary<YAxisMode, AxisGroup> m_axisGroups;
        private readonly AxisGroup m_sharedAxisGroup;

        public AxisGroup this[YAxisMode yAxisMode]
        {
            get { return m_axisGroups[yAxisMode]; }
        }

        public IEnumerable<YAxisMode> YAxisModes
        {
            get { return m_axisGroups.Keys; }
        }

        public AxisGroup SharedAxisGroup
        {
            get { return m_sharedAxisGroup; }
        }

        public AxisGroupCollection()
        {
            // These three modes are the only keys, so YAxisModes yields exactly these three and
            // the indexer accepts nothing else.
            m_axisGroups = new Dictionary<YAxisMode, AxisGroup>()
                           {
                               { YAxisMode.Single            , new AxisGroup() },
                               { YAxisMode.GroupedByPhysicalQuantity, new AxisGroup() },
                               { YAxisMode.OnePerCurve       , new AxisGroup() }
                           };
            m_sharedAxisGroup = new AxisGroup();
        }

        public void Clear()
        {
            foreach (var group in m_axisGroups.Values)
            {
                group.Clear();
            }
            m_sharedAxisGroup.Clear();
        }

        public IEnumerator<Axis> GetEnumerator()
        {
            // Union yields the shared group's axes first, then the mode groups' axes, and drops
            // duplicates, so an axis held by two groups is enumerated once.
            return m_sharedAxisGroup.Union(m_axisGroups.SelectMany(p => p.Value)).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
