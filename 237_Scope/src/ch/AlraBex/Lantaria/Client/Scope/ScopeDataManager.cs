using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Filters;

namespace ch.AlraBex.Lantaria.Client.Scope
{
    public class ScopeDataManager : DataManager
    {
        private static readonly TimeSpan m_liveUpdateRate = TimeSpan.FromSeconds(1);
        private static readonly TimeSpan m_liveDataBufferDuration = TimeSpan.FromMinutes(1);

        private readonly PerformanceLoadData m_currentPerformanceLoadData = new PerformanceLoadData(0, 0);

        public override PerformanceLoadData CurrentPerformanceLoad => m_currentPerformanceLoadData;

        protected override bool IsCurrentTimeRangeSupportingSmartLoading => false;

        public ScopeDataManager(IDataHandlingDataProvider dataProvider)
            : base(dataProvider)
        {
        }

        public override void UpdateFilters(bool timeRangeChanged, bool clearData = false, bool applyFilters = true, bool forceFullRefresh = false)
        {
            var filteredTimeRangeCriteriaUpdated = false;
            lock (FilterModificationLock)
            {
                if (VariablesDataFilterTimeRangeCriterion != null && OtherDataFilterTimeRangeCriterion != null)
                {
                    UpdateLiveData(GetLiveCriterion(), VariablesDataFilterTimeRangeCriterion);
                    UpdateLiveData(GetLiveCriterion(), OtherDataFilterTimeRangeCriterion);
                    filteredTimeRangeCriteriaUpdated = true;
                }

                base.UpdateFilters();
                if (filteredTimeRangeCriteriaUpdated && Started && applyFilters)
                {
                    ApplyFilters(forceFullRefresh);
                }
            }
        }

        protected override PerformanceLoadData ComputePerformanceLoad(HistoricalTimeRangeCriterion criterion)
        {
            return new PerformanceLoadData(0, 0);
        }

        protected override void UpdateStateFilter()
        {
        }

        private static LiveTimeRangeCriterion GetLiveCriterion()
        {
            return new LiveTimeRangeCriterion
            {
                UpdateRate = Lantaria.Duration.FromTimeSpan(m_liveUpdateRate),
                IsStartWithEmptyBuffer = true,
                BufferLimitationMode = BufferLimitationMode.ByTimeSpan,
                BufferDuration = Lantaria.Duration.FromTimeSpan(m_liveDataBufferDuration)
            };
        }
    }
}
