/*
 * Holds a set of time periods as a filter constraint for states, data and events, and stores them
 * as merged, non-overlapping ranges. The public constructor passes its input through
 * CreatePeriodsWithNoOverlap, which calls GetOverlapedPeriods to collapse each group of
 * overlapping ranges into one. The parameterless constructor instead leaves the serialized list to
 * be filled by protobuf-net. Equality and hashing treat the periods as an unordered set, so they
 * sort them by start and end first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters
{
    [ProtoContract]
    public class AbsoluteTimeConstraint : BaseFilterConstraint, IStatesFilterConstraint, IDataFilterConstraint, IEventFilterConstraint, IEquatable<AbsoluteTimeConstraint>
    {
        public IEnumerable<TimeRange> Periods => m_periods;

        [ProtoMember(1)]
        private readonly List<TimeRange> m_periods = new();

        public AbsoluteTimeConstraint(IEnumerable<TimeRange> periods)
        {
            // A null sequence throws; an empty one yields an empty list.
            if (periods == null)
            {
                throw new ArgumentNullException(nameof(periods));
            }

            m_periods = CreatePeriodsWithNoOverlap(periods);
        }

        // Used for protobuf-net
        public AbsoluteTimeConstraint()
        {
        }

        public bool Equals(AbsoluteTimeConstraint other)
        {
            if (other == null)
            {
                return false;
            }

            ////ReihenfolgenUnabhängigkeit erreichen
            var originalPeriodsArr = Periods.OrderBy(p => p.Min).ThenBy(p => p.Max).ToArray();
            var otherPeriodsArr = other.Periods.OrderBy(p => p.Min).ThenBy(p => p.Max).ToArray();

            if (originalPeriodsArr.Count() != otherPeriodsArr.Count())
            {
                return false;
            }

            for (var index = 0; index < originalPeriodsArr.Count(); index++)
            {
                var originalPeriod = originalPeriodsArr.ElementAt(index);
                var otherPeriod = otherPeriodsArr.ElementAt(index);
                if (!originalPeriod.Equals(otherPeriod))
                {
                    return false;
                }
            }

            return true;
        }

        public override bool Equals(IFilterConstraint other)
        {
            // Any other constraint type compares unequal.
            return other is AbsoluteTimeConstraint && Equals((AbsoluteTimeConstraint) other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as AbsoluteTimeConstraint);
        }

        public override int GetHashCode()
        {
            //Reihenfolgen-Unabhängigkeit erreichen
            var originalPeriodsArr = Periods.OrderBy(p => p.Min).ThenBy(p => p.Max).ToArray();
            var hashCode = 0;
            foreach (var item in originalPeriodsArr)
            {
                // Only Min and Max are XORed in, so the include flags do not affect the hash.
                hashCode ^= item.Min.GetHashCode() ^ item.Max.GetHashCode();
            }

            return hashCode;
        }

        /// <summary>
        /// Creates a list of periods where no periods overlap or contradict each other.
        /// </summary>
        /// <param name="specificPeriods">The specific periods</param>
        /// <returns></returns>
        private static List<TimeRange> CreatePeriodsWithNoOverlap(IEnumerable<TimeRange> specificPeriods)
        {
            // The sorted copy in notOverlapedPeriods is the working set: it shrinks as ranges are
            // absorbed and grows by each merged result.
            var specificPeriodsArray = specificPeriods.OrderBy(p => p.Min).ToArray();
            var notOverlapedPeriods = new List<TimeRange>(specificPeriodsArray);

            foreach(var period in specificPeriodsArray)
            {
                // A period already absorbed by an earlier merge is no longer in the working set
                // and is skipped.
                if (notOverlapedPeriods.Contains(period))
                {
                    var overlapedPeriods = GetOverlapedPeriods(period, notOverlapedPeriods);
                    overlapedPeriods.ForEach(p => notOverlapedPeriods.Remove(p));

                    // The merged range runs from the lowest start to the highest end, and a bound
                    // is inclusive if any range sharing it includes it; e.g. [1,3) and [2,5] give
                    // [1,5].
                    var newPeriodStart = overlapedPeriods.Min(p => p.Min);
                    var newIncludeStart = overlapedPeriods.Any(p => p.Min == newPeriodStart && p.IncludeMin);

                    var newPeriodEnd = overlapedPeriods.Max(p => p.Max);
                    var newIncludeEnd = overlapedPeriods.Any(p => p.Max == newPeriodEnd && p.IncludeMax);

                    // The appended range stays in the working set, so a later period's overlap
                    // search can find it and merge it again.
                    notOverlapedPeriods.Add(new TimeRange(newPeriodStart, newPeriodEnd) { IncludeMin = newIncludeStart, IncludeMax = newIncludeEnd });

                }
            }

            return notOverlapedPeriods;
        }

        private static IEnumerable<TimeRange> GetOverlapedPeriods(TimeRange period, IEnumerable<TimeRange> potentialOverlapedPeriods)
        {

            // The period is unioned in so that it is part of the result even if the overlap test
            // does not match it against itself; Union also drops duplicates.
            return new[] { period }.Union(potentialOverlapedPeriods.Where(p => p.IsTimeRangeOverlaping(period))).ToArray();
        }
    }
}
