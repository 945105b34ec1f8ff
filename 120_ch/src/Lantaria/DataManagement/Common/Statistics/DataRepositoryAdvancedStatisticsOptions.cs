/*
 * Settings for advanced statistics: whether to generate them, and the length and number of time
 * slices.
 */
namespace ch.AlraBex.Lantaria.DataManagement.Common.Statistics
{
    using Lantaria.Common.Configuration;

    public sealed class DataRepositoryAdvancedStatisticsOptions
    {
        public bool GenerateAdvancedStatistics { get; set; }

        public Duration TimeSliceDuration { get; set; }

        public int TimeSliceCount { get; set; }
    }
}
