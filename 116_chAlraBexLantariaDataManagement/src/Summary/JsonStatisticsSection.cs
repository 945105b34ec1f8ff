using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.DataManagement.Summary
{
    /// <summary>
    /// Container for a group of JSON statistic objects.
    /// </summary>
    /// <remarks>
    /// This type is used to serialize a summary.json file.
    /// </remarks>
    /// <seealso cref="JsonStatisticObject" />
    public class JsonStatisticsSection : JsonStatisticObjectBase
    {
        /// <summary>
        /// The list is created empty and has no setter. Callers add entries to it rather than
        /// replacing it.
        /// </summary>
        public List<JsonStatisticObject> Statistics { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="JsonStatisticsSection" /> class.
        /// </summary>
        /// <param name="statistics">The content data.</param>
        /// <param name="shouldTotalCountBeSerialized">if set to <c>true</c> [should total count be serialized].</param>
        public JsonStatisticsSection(IEnumerable<KeyValuePair<DataRepositoryContentIdentifier, DataTypeStatistic>> statistics, bool shouldTotalCountBeSerialized) : base(shouldTotalCountBeSerialized)
        {
            // The input is enumerated four times, once per aggregate, so it should be a collection
            // and not a one-shot or costly query.
            var totalCount = statistics.Sum(s => s.Value.TotalCount);
            var currentCount = statistics.Sum(s => s.Value.CurrentCount);
            // Min and Max over nullable values return null for an empty input, or when every
            // timestamp is null, instead of throwing.
            var min = statistics.Select(s => s.Value.FirstTimestamp).Where(t => t.HasValue)
                .Min();
            var max = statistics.Select(s => s.Value.LastTimestamp).Where(t => t.HasValue)
                .Max();

            Statistics = new List<JsonStatisticObject>();
            TotalCount = totalCount;
            CurrentCount = currentCount;
            // With no timestamps at all, both FirstEntry and LastEntry become empty strings rather
            // than null.
            FirstEntry = min?.GetDateTimeText(TimestampTimeZone.UtcTime) ?? string.Empty;
            LastEntry = max?.GetDateTimeText(TimestampTimeZone.UtcTime) ?? string.Empty;
        }
    }
}
