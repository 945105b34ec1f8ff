/*
 * Immutable per-content statistics record. The background worker reads its fields into the
 * summary, passing CountItems as the current count and TotalItems as the total.
 */
using System;
using ch.AlraBex.Lantaria.DataManagement.Common.Statistics;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement
{
    public class SummaryStatistics : ISummaryStatistics
    {
        public DataRepositoryContentIdentifier ContentIdentifier { get; }
        public DateTime? FirstEntry { get; }
        public DateTime? LastEntry { get; }
        public int TotalItems { get; }
        public int CountItems { get; }

        public SummaryStatistics(DataRepositoryContentIdentifier contentIdentifier, DateTime? firstEntry, DateTime? lastEntry, int totalItems, int countItems)
        {
            ContentIdentifier = contentIdentifier;
            FirstEntry = firstEntry;
            LastEntry = lastEntry;
            TotalItems = totalItems;
            CountItems = countItems;
        }
    }
}
