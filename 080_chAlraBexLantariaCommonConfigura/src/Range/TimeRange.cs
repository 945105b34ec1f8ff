/*
 * DateTime interval with per-end inclusiveness, serializable with protobuf-net, that answers
 * membership, overlap and containment questions and computes intersections and durations.
 * RangeTicks, GetDuration and the TimeSpan conversion report zero whenever Min is not strictly
 * before Max.
 */
using System;

using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Range
{
    [ProtoContract(AsReferenceDefault = true)]
    public class TimeRange : Range<DateTime>, IReadOnlyTimeRange
    {
        #region Public properties

        public override bool IsValid
        {
            get { return Min < Max; }
        }

        public override bool IsValidOrEmpty
        {
            get { return Min <= Max; }
        }

        public long RangeTicks
        {
            // Ticks between the bounds, so one hour gives 36,000,000,000; zero when Min is not
            // strictly before Max.
            get { return IsValid ? (Max - Min).Ticks : 0; }
        }

        public IReadOnlyTimeRange ReadOnlyRange
        {
            // A new object, detached from later changes to this range; unlike the constructors, it
            // keeps the include flags.
            get { return new TimeRange(Min, Max) { IncludeMin = IncludeMin, IncludeMax = IncludeMax }; }
        }

        #endregion Public properties

        #region Constructors & Destructors

        /// <summary>
        /// Both min and max are inclusive
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        public TimeRange(DateTime min, DateTime max)
            : base(min, max)
        {
        }

        public TimeRange(Range<DateTime> range)
            : this(range.Min, range.Max)
        {
        }

#pragma warning disable CS8618 // Un champ non-nullable doit contenir une valeur non-null lors de la fermeture du constructeur. Envisagez d’ajouter le modificateur « required » ou de déclarer le champ comme nullable.
        private TimeRange()
#pragma warning restore CS8618 // Un champ non-nullable doit contenir une valeur non-null lors de la fermeture du constructeur. Envisagez d’ajouter le modificateur « required » ou de déclarer le champ comme nullable.
        {
        }

        #endregion Constructors & Destructors

#pragma warning disable 1591

        public TimeRange ToLocalTime()
        {
            // Converts each bound separately; the constructor resets both include flags to
            // inclusive.
            return new TimeRange(Min.ToLocalTime(), Max.ToLocalTime());
        }

        #region Public methods

        public override bool IsValueInRange(DateTime value)
        {
            if (IsValidOrEmpty)
            {
                // Each side reduces to a <= test when that end is inclusive and to < otherwise; an
                // inverted range always gives false.
                if (((IncludeMin && Min <= value) || Min < value) && ((IncludeMax && value <= Max) || value < Max))
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsTimeRangeOverlaping(TimeRange timeRange)
        {
            // Ranges that only touch at one instant, such as 10:00-11:00 and 11:00-12:00, overlap
            // only when both touching ends are inclusive.
            if (timeRange.Min == Max)
            {
                return timeRange.IncludeMin && IncludeMax;
            }
            if (timeRange.Max == Min)
            {
                return timeRange.IncludeMax && IncludeMin;
            }
            // Otherwise a closed-interval test; only this range's order is checked, not the
            // argument's.
            return (IsValidOrEmpty && (Min <= timeRange.Max && timeRange.Min <= Max));
        }

        public bool IsTimeRangeOverlaping(DateTime begin, DateTime end)
        {
            if (IsValidOrEmpty)
            {
                // The given span is closed on both sides: it overlaps when end reaches Min and
                // begin reaches Max, with strictness taken from this range's flags.
                if (((IncludeMin && Min <= end) || Min < end) && ((IncludeMax && begin <= Max) || begin < Max))
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsTimeRangeInside(DateTime begin, DateTime end)
        {
           
            // No validity check is made, and begin and end are taken as inclusive.
            return (((IncludeMin && begin >= Min) || begin > Min) && ((IncludeMax && end <= Max) || end < Max));
        }

        public bool IsTimeRangeInside(TimeRange timeRange)
        {
            // An equal endpoint passes when this range includes it or the other range excludes it;
            // a strictly inner endpoint always passes.
            return (((timeRange.Min == Min && (IncludeMin == timeRange.IncludeMin || (IncludeMin && !timeRange.IncludeMin))) || timeRange.Min > Min) &&
                 ((timeRange.Max == Max && (IncludeMax == timeRange.IncludeMax || (IncludeMax && !timeRange.IncludeMax)) || timeRange.Max < Max)));
        }

        public static implicit operator TimeSpan(TimeRange timeRange)
        {
            return timeRange.GetDuration();
        }

        public TimeRange GetCommonRange(TimeRange timeRange)
        {
            // For each end the tighter bound wins together with its flag, and on a tie the end is
            // inclusive only if both ranges include it; [10:00,12:00] and (11:00,13:00] give
            // (11:00,12:00], while disjoint inputs give Min after Max.
            bool minNew = true;
            DateTime min;
            if (timeRange.Min == Min)
            {
                min = Min;
                if (!timeRange.IncludeMin || !IncludeMin)
                {
                    minNew = false;
                }
            }
            else if (Min < timeRange.Min)
            {
                min = timeRange.Min;
                minNew = timeRange.IncludeMin;
            }
            else
            {
                min = Min;
                minNew = IncludeMin;
            }
            bool maxNew = true;
            DateTime max;
            if (timeRange.Max == Max)
            {
                max = Max;
                if (!timeRange.IncludeMax || !IncludeMax)
                {
                    maxNew = false;
                }
            }
            else if (Max > timeRange.Max)
            {
                max = timeRange.Max;
                maxNew = timeRange.IncludeMax;
            }
            else
            {
                max = Max;
                maxNew = IncludeMax;
            }
            return new TimeRange(min, max){IncludeMin = minNew, IncludeMax= maxNew};
        }

        public TimeSpan GetDuration()
        {
            return IsValid ? Max.Subtract(Min) : TimeSpan.Zero;
        }

        #endregion Public methods
#pragma warning restore 1591

        public override string ToString()
        {
            // A valid range prints both bounds in a fixed sortable format with milliseconds;
            // otherwise the current culture's default DateTime format is used.
            return IsValid ? $"{Min:yyyy'-'MM'-'dd'T'HH':'mm':'ss.fff} End {Max:yyyy'-'MM'-'dd'T'HH':'mm':'ss.fff}" : $"Start {Min} End {Max}";
        }
    }
}
