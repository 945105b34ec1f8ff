/*
 * Keeps a list of axis system elements for each of the three Y-axis modes, gives direct access to
 * each list by mode, and enumerates the modes. Dispose disposes every element and empties the
 * lists, while the three lists themselves stay in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client
{
    /// <summary>
    /// AxisSystemElementCollection class
    /// </summary>
    public class AxisSystemElementCollection : IDisposable, IEnumerable<YAxisMode>
    {
        #region fields

        private readonly Dictionary<YAxisMode, List<AxisSystem.IAxisSystemElement>> m_axisSystemElements;

        #endregion

        #region public API

        /// <summary>
        /// Returns the live list, so callers add and remove elements directly. Any mode other than
        /// the three seeded in the constructor throws KeyNotFoundException.
        /// </summary>
        public List<AxisSystem.IAxisSystemElement> this[YAxisMode yAxisMode]
        {
            get { return m_axisSystemElements[yAxisMode]; }
        }

        #endregion

        #region constructors

        public AxisSystemElementCollection()
        {
            m_axisSystemElements = new Dictionary<YAxisMode, List<AxisSystem.IAxisSystemElement>>
                                   {
                                       { YAxisMode.Single            , new List<AxisSystem.IAxisSystemElement>() },
                                       { YAxisMode.GroupedByPhysicalQuantity, new List<AxisSystem.IAxisSystemElement>() },
                                       { YAxisMode.OnePerCurve       , new List<AxisSystem.IAxisSystemElement>() }
                                   };
        }

        #endregion

        #region methods

        public AxisSystemElementReadOnlyCollection AsReadOnly()
        {
            return new AxisSystemElementReadOnlyCollection(this);
        }

        public IEnumerator<YAxisMode> GetEnumerator()
        {
            return m_axisSystemElements.Keys.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            foreach (var elements in m_axisSystemElements.Values)
            {
                // Each element is disposed before its list is cleared, so no disposed element
                // stays reachable through the indexer.
                elements.ForEach(e => e.Dispose());
                elements.Clear();
            }
        }
        #endregion
    }
}
