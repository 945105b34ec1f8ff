using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Extension;

namespace ch.AlraBex.Lantaria.Common.PostProcessing.WaveformAggregator
{
    public class UpdateRateWaveformFilter : IWaveformFilter
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(UpdateRateWaveformFilter));

        private readonly TimeSpan _updateRate;
        private readonly Dictionary<ILantariaDataEntityIdentifier, TimeRange> _expectedDateTimes = new Dictionary<ILantariaDataEntityIdentifier, TimeRange>();

        public UpdateRateWaveformFilter(TimeSpan updateRate)
        {
            _updateRate = updateRate;
        }

        public bool Filter(AggregatedDataItem item, int numberOfRevolutions)
        {
            // A new window is computed the first time an entity is seen, or once an item is later
            // than the current window; an earlier item keeps the current window and is rejected.
            if (!_expectedDateTimes.TryGetValue(item.Entity.Identifier, out var entityDateTime) || entityDateTime.Max < item.Timestamp)
            {
                (DateTime min, DateTime max) = ComputeNextRange(item, numberOfRevolutions);
                // The window is (Max - span, Max]: an item whose timestamp is exactly on the
                // interval boundary is accepted.
                entityDateTime = new TimeRange(min, max)
                {
                    IncludeMax = true,
                    IncludeMin = false
                };
                _expectedDateTimes[item.Entity.Identifier] = entityDateTime;
            }

            if (entityDateTime.IsValueInRange(item.Timestamp))
            {
                _logger.Trace($"[{item.Entity.Identifier}] - Respect interval of time :: {entityDateTime.Min:(yyyy-MM-dd HH:mm:ss.fffffff)} <= {entityDateTime.Max:(yyyy-MM-dd HH:mm:ss.fffffff)} :: {item.Timestamp:(yyyy-MM-dd HH:mm:ss.fffffff)}");
                // The accepted item is stamped with the boundary itself, so output timestamps fall
                // on whole multiples of the update rate.
                item.Timestamp = entityDateTime.Max;
                // After one acceptance the window moves forward by one interval, so at most one
                // item per entity passes per interval.
                entityDateTime.Max += _updateRate;
                entityDateTime.Min = entityDateTime.Max - ComputeRangeDuration(item, numberOfRevolutions);
                return true;
            }
            // Most of the time is the dsp that didn't send the data on time. 
            // It concerns all tracked devices.
            // If this happens often, it is appropriate to send an alert about the connectivity 
            // between the middle tier and the dsp server
            _logger.Debug($"[{item.Entity.Identifier}] - Was rejected due to interval of time :: {entityDateTime.Min:(yyyy-MM-dd HH:mm:ss.fffffff)} <= {entityDateTime.Max:(yyyy-MM-dd HH:mm:ss.fffffff)} :: {item.Timestamp:(yyyy-MM-dd HH:mm:ss.fffffff)}");
            return false;
        }

        public void Reset()
        {
            _expectedDateTimes.Clear();
        }

        private (DateTime min, DateTime max) ComputeNextRange(AggregatedDataItem item, int numberOfRevolutions)
        {
            // The timestamp is rounded down to a whole multiple of the update rate, then one
            // interval is added. Example: a 10 s rate and 12:00:07 give 12:00:10, and 12:00:10
            // exactly gives 12:00:20.
            var next = new DateTime(item.Timestamp.Ticks - item.Timestamp.Ticks % _updateRate.Ticks, item.Timestamp.Kind) + _updateRate;
            return (next - ComputeRangeDuration(item, numberOfRevolutions), next);
        }

        private static TimeSpan ComputeRangeDuration(AggregatedDataItem item, int numberOfRevolutions)
        {
            // The span covers the given number of turns at the end speed. Example: 4 turns at 20
            // Hz give 0.2 s. A zero EndSpeed gives an empty span, so the item is not accepted.
            if ((double)item.EndSpeed == 0)
            {
                return TimeSpan.Zero;
            }
            return TimeSpanExtension.FromSecondsWithMaximumPrecision(numberOfRevolutions / (double)item.EndSpeed);
        }
    }
}
