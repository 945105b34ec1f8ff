/*
 * Specializes the shared data manager for the event viewer. Smart loading is switched off,
 * performance load is always reported as zero, and filter updates run under the filter
 * modification lock.
 */
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Matching;

namespace ch.AlraBex.Lantaria.Client.EventViewer.DataHandling
{
    public class EventViewerDataManager : DataManager
    {
        #region properties

        /// <summary>
        /// Reports that no time range supports smart loading.
        /// </summary>
        protected override bool IsCurrentTimeRangeSupportingSmartLoading => false;

        public override PerformanceLoadData CurrentPerformanceLoad => m_currentPerformanceLoadData;

        #endregion


        #region fields

        private readonly PerformanceLoadData m_currentPerformanceLoadData;

        #endregion


        #region constructors

        public EventViewerDataManager( IDataHandlingDataProvider dataProvider )
            : base( dataProvider )
        {
            // Zero load, created once and returned by CurrentPerformanceLoad for the manager's
            // lifetime.
            m_currentPerformanceLoadData = new PerformanceLoadData( 0, 0 );
        }

        #endregion


        #region methods

        #region public

        /// <summary>
        /// The arguments are not passed on: the base overload is called without them while
        /// FilterModificationLock is held.
        /// </summary>
        public override void UpdateFilters(bool timeRangeChanged, bool clearData = false, bool applyFilters = true, bool forceFullRefresh = false)
        {
            lock (FilterModificationLock)
            {
                base.UpdateFilters();
            }
        }

        #endregion

        #region protected

        protected override void UpdateStateFilter()
        {
        }


        /// <summary>
        /// Ignores the criterion and returns a fresh zero load on each call.
        /// </summary>
        protected override PerformanceLoadData ComputePerformanceLoad( HistoricalTimeRangeCriterion criterion )
        {
            return new PerformanceLoadData( 0, 0 );
        }


        #endregion

        #endregion
    }
}
