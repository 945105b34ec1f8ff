/*
 * Mutable per-data-type count and time-span record; the summary base class accumulates
 * CurrentCount into it, overwrites TotalCount and widens the first/last timestamps.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.DataManagement
{
    public class DataTypeStatistic
    {
        public DataType DataType { get; }

        public long TotalCount { get; set; }

        public long CurrentCount { get; set; }

        public DateTime? FirstTimestamp { get; set; }

        public DateTime? LastTimestamp { get; set; }

        /// <summary>
        /// The counts are taken as int and widened to the long properties.
        /// </summary>
        public DataTypeStatistic(DataType dataType, int totalCount, int currentCount, DateTime? firstTimestamp, DateTime? lastTimestamp)
        {
            TotalCount = totalCount;
            CurrentCount = currentCount;
            FirstTimestamp = firstTimestamp;
            LastTimestamp = lastTimestamp;
            DataType = dataType;
        }
    }
}
