/*
 * Picks the tacho timestamps at which an aggregated item should be cut, so that successive
 * waveforms of an entity line up on the same revolution boundaries. A first item, or one whose
 * first tacho is at or after every registered tacho, opens a new group from its leading tachos.
 * Later items reuse a registered group only when all of its tachos reappear in the item within a
 * speed-based tolerance. The registered groups and the comparer's tolerance are shared across
 * calls and are touched only under one lock.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.EqualityComparers;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.PostProcessing.WaveformAggregator
{
    public class TachoWaveformSynchronizer : IWaveformSynchronizer
    {
        private const int MAX_NUMBER_OF_TACHO_GROUP = 10;

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(TachoWaveformSynchronizer));

        private readonly string _name;
        private readonly int _revolutionsPerWaveform;
        private readonly LimitedSizeList<DateTime[]> _tachoGroups = new(MAX_NUMBER_OF_TACHO_GROUP);
        private readonly object _lock = new();
        private readonly DateTimeAlmostEqualComparer _dateTimeAlmostEqualComparer = new(TimeSpan.FromMilliseconds(5).Ticks);

        public TachoWaveformSynchronizer(string name, int revolutionsPerWaveform)
        {
            _name = name;
            _revolutionsPerWaveform = revolutionsPerWaveform;
        }

        public bool CanUseItem(AggregatedDataItem aggregatedDataItem, out DateTime[] tachoTimesToUse)
        {
            var itemTachoTimes = aggregatedDataItem.TachoTimes;
            // A waveform of N revolutions is bounded by N+1 tachos, so with revolutionsPerWaveform
            // 4 an item needs at least 5 tacho times.
            if (itemTachoTimes.Count <= _revolutionsPerWaveform)
            {
                tachoTimesToUse = null;
                return false;
            }

            lock (_lock)
            {
                // When the latest registered time is at or before the item's first tacho, no group
                // can overlap this item, so a new group is started.
                if (!_tachoGroups.Any() || _tachoGroups.SelectMany(t => t).Max() <= itemTachoTimes.First())
                {
                    tachoTimesToUse = itemTachoTimes.Take(_revolutionsPerWaveform + 1).ToArray();
                    RegisterTachoGroup(tachoTimesToUse);
                    _logger.Debug($"{_name}-{aggregatedDataItem.Entity.Id}-Using first tachos TachoTimes=[{string.Join(", ", tachoTimesToUse.Select(t => t.ToString("o")))}]");
                    return true;
                }

                var tolerance = GetTolerance(aggregatedDataItem.EndSpeed);
                // Replaces the 5 ms start value on every call; this is done inside the lock
                // because the comparer is shared.
                _dateTimeAlmostEqualComparer.TicksTolerance = TimeSpan.FromSeconds(tolerance).Ticks;

                var tachoTimesThatMatch = _tachoGroups.FirstOrDefault(g => g.All(t => itemTachoTimes.Contains(t, _dateTimeAlmostEqualComparer)));
                if (tachoTimesThatMatch != null)
                {
                    // Returns the item's own timestamps rather than the registered ones, so that
                    // the caller finds them exactly in the item's TachoTimes.
                    tachoTimesToUse = tachoTimesThatMatch.Select(t => itemTachoTimes.Single(itemTacho => itemTacho.AlmostEquals(t, _dateTimeAlmostEqualComparer.TicksTolerance))).ToArray();
                    _logger.Debug($"{_name}-{aggregatedDataItem.Entity.Id}-Using potential tachos TachoTimes=[{string.Join(", ", tachoTimesToUse.Select(t => t.ToString("o")))}]");

                    return true;
                }
            }
            _logger.Debug($"{_name}-{aggregatedDataItem.Entity.Id}-Cannot find a set of tacho in the current item matching the registered tachos for this entity TachoTimes=[{string.Join(", ", aggregatedDataItem.TachoTimes.Select(t => t.ToString("o")))}]");

            tachoTimesToUse = null;
            return false;
        }

        private void RegisterTachoGroup(DateTime[] tachoTimes)
        {
            _tachoGroups.Add(tachoTimes);
        }

        private static double GetTolerance(float rotationSpeedInHz)
        {
            //  Fp is the measured array passage speed in hertz
            //  t is half the period in seconds for one revolution of the array - A revolution is defined as passing the angular span of the tacho half slot.
            //  t = 1 / Fp / 2
            double tol = 0;
            // Example: 25 Hz gives 1 / 25 / 2 = 0.02 s. A zero or negative speed keeps the
            // tolerance at 0, so only exact times match.
            if (rotationSpeedInHz > 0)
            {
                tol = (1 / (double)rotationSpeedInHz) / 2;
            }

            return tol;
        }
    }
}
