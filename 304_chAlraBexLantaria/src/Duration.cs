/*
 * Represents a magnitude paired with a unit that is either a time unit (millisecond to year) or a
 * data size (megabyte, gigabyte). Time durations become TimeSpans through ToTimeSpan, which uses
 * fixed calendar factors (7-day week, 30-day month, 365-day year). FromTimeSpan goes the other way
 * by walking an ordered list of units. Equality, ordering and hashing compare time units through
 * that TimeSpan form and data sizes through ToMegabytes. Text round-trips via ToString and Parse
 * as value[Unit], XML via the Value and Unit attributes, and protobuf via the two members.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;
using ProtoBuf;

namespace ch.AlraBex.Lantaria
{
    [ProtoContract]
    public partial struct Duration : ICloneable, IComparable, IComparable<Duration>, IComparable<TimeSpan>, IEquatable<Duration>, IEquatable<TimeSpan>
    {
        /// <summary>
        /// Fixed calendar factors shared by GetNumeric and ToTimeSpan, so 1 year is 365 days, not
        /// 12 × 30 = 360.
        /// </summary>
        private const int DAYS_IN_YEAR = 365;
        private const int DAYS_IN_MONTH = 30;
        private const int DAYS_IN_WEEK = 7;
        /// <summary>
        /// Megabytes per gigabyte, the same factor of 1024 that ToMegabytes applies.
        /// </summary>
        private const int MEGABYTES_IN_GIGABYTE = 1024;

        /// <summary>
        /// Default unit set for FromTimeSpan, built once by reflection: every DurationUnit value
        /// except the two data-size units and Undefined.
        /// </summary>
        private static readonly DurationUnit[] _allUnits = Enum.GetValues(typeof(DurationUnit)).Cast<DurationUnit>().Except(new[] { DurationUnit.Megabyte, DurationUnit.Gigabyte, DurationUnit.Undefined }).ToArray();

        /// <summary>
        /// Attribute names shared by ReadXml and WriteXml; renaming one makes ReadXml miss
        /// attributes written under the other name.
        /// </summary>
        private const string XML_VALUE = "Value";
        private const string XML_UNIT = "Unit";

        #region Properties

        /// <summary>
        /// The value/magnitude of the <see cref="Duration"/>.
        /// </summary>
        [ProtoMember(1)]
        public Double Value { get; set; }


        /// <summary>
        /// The value unit of the <see cref="Duration"/>.
        /// </summary>
        [ProtoMember(2)]
        public DurationUnit Unit { get; set; }


        /// <summary>
        /// A <see cref="Duration"/> with a value of zero.
        /// </summary>
        public static Duration Zero
        {
            // Uses seconds, the same unit FromTimeSpan picks for TimeSpan.Zero when Second is
            // among the allowed units.
            get { return new Duration(0, DurationUnit.Second); }
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Chaining to this() zero-initializes the struct so the auto-properties can be assigned in
        /// the body; nothing checks that Value suits Unit.
        /// </summary>
        public Duration(Double value, DurationUnit unit) : this()
        {
            Value = value;
            Unit = unit;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Expresses a TimeSpan as a fractional count of one unit chosen from usedUnits, or from
        /// all time units when none are passed. A data-size unit in usedUnits can reach GetNumeric
        /// and throw NotSupportedException.
        /// </summary>
        public static Duration FromTimeSpan(TimeSpan value, params DurationUnit[] usedUnits)
        {
            if (usedUnits.Length == 0)
            {
                // take all time units
                usedUnits = _allUnits;
            }

            // Sorted by descending numeric enum value; the loop below starts at the first entry
            // and moves to later ones, so this order decides which unit wins.
            var unitsOrderedByBiggestAsFirst = usedUnits.OrderByDescending(u => (Byte) u).ToArray();

            // A zero span becomes 0 seconds when Second is allowed, otherwise 0 in the first unit
            // of the order.
            if (value.Equals(TimeSpan.Zero))
            {
                return new Duration(0, usedUnits.Contains(DurationUnit.Second) ? DurationUnit.Second : unitsOrderedByBiggestAsFirst[0]);
            }

            // The unit is chosen from the magnitude and the sign is restored at the end, so -90
            // minutes gets the same unit as 90 minutes.
            var isNegative = (value < TimeSpan.Zero);
            var positiveValue = (isNegative) ? value.Negate() : value;

            var unit = unitsOrderedByBiggestAsFirst[0];
            var numeric = GetNumeric(positiveValue, unit);

            DurationUnit u;
            // Moves on to each next unit while the span still covers one whole unit of it,
            // stopping at the first that it does not. If the order is Second, Minute, Hour, 90
            // minutes goes 5400 seconds, then 90 minutes, then 1.5 hours; 30 minutes stops at Hour
            // and stays 30 minutes.
            for (var i = 1; (i < unitsOrderedByBiggestAsFirst.Length) && (positiveValue >= ToTimeSpan(1, u = unitsOrderedByBiggestAsFirst[i])); i++)
            {
                var n = GetNumeric(positiveValue, u);
                // A second check on the count itself: a unit whose count falls below one also ends
                // the search.
                if (n < 1)
                {
                    break;
                }
                numeric = n;
                unit = u;
            }

            if (isNegative)
            {
                numeric *= -1;
            }
            return new Duration(numeric, unit);
        }


        /// <summary>
        /// A data-size unit yields TimeSpan.Zero and a value beyond the TimeSpan range yields
        /// TimeSpan.MaxValue.
        /// </summary>
        public TimeSpan ToTimeSpan()
        {
            return ToTimeSpan(Value, Unit);
        }


        /// <summary>
        /// Only data-size units are accepted; time units throw NotSupportedException. The cast
        /// truncates toward zero, so 1.5 GB gives 1536 and 0.7 MB gives 0.
        /// </summary>
        public Int64 ToMegabytes()
        {
            switch (Unit)
            {
                case DurationUnit.Megabyte:
                    return (Int64) Value;

                case DurationUnit.Gigabyte:
                    return (Int64) (Value * 1024);

                default:
                    throw new NotSupportedException();
            }
        }


        /// <summary>
        /// Value uses the current culture and is followed by the bracket form of the unit's
        /// resource name; this text is for display and is not the format Parse reads.
        /// </summary>
        public String ToLocalizedString()
        {
            return $"{Value} {Unit.ToLocalizedString(true)}";
        }


        /// <summary>
        /// Invariant-culture form value[Unit], such as 1.5[Hour], which Parse reads back.
        /// </summary>
        public override string ToString()
        {
            return $"{Value.ToString(CultureInfo.InvariantCulture.NumberFormat)}[{Unit}]";
        }


        /// <summary>
        /// Splitting "1.5[Hour]" on both brackets and dropping empty pieces leaves "1.5" and
        /// "Hour". Any other piece count throws ArgumentException; the number is parsed with
        /// invariant culture and the unit by enum name, which throws on an unknown name.
        /// </summary>
        public static Duration Parse(String value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            var subValues = value.Split('[', ']').Where(s => !String.IsNullOrEmpty(s)).ToArray();

            if (subValues.Length != 2)
            {
                throw new ArgumentException(nameof(value));
            }

            var numeric = Double.Parse(subValues[0], NumberFormatInfo.InvariantInfo);
            var unit = (DurationUnit) Enum.Parse(typeof(DurationUnit), subValues[1]);

            return new Duration(numeric, unit);
        }
        #endregion Methods

        #region Overridden Methods

        /// <summary>
        /// MemberwiseClone returns a boxed copy; both members are value types, so the clone shares
        /// no state with the original.
        /// </summary>
        public Object Clone()
        {
            return MemberwiseClone();
        }


        /// <summary>
        /// With unitEqual set, value and unit must match exactly, so 60 seconds differs from 1
        /// minute. Otherwise two time units compare as TimeSpans (60 seconds equals 1 minute), two
        /// data sizes compare by truncated megabytes (1 GB equals 1024 MB), and a time unit never
        /// equals a data size.
        /// </summary>
        public bool Equals(Duration other, Boolean unitEqual)
        {
            if (unitEqual)
            {
                return Value.Equals(other.Value) && Unit.Equals(other.Unit);
            }

            if (Unit.IsTimeUnit() && other.Unit.IsTimeUnit())
            {
                return Equals((TimeSpan) other);
            }

            return (!Unit.IsTimeUnit() && !other.Unit.IsTimeUnit() && (ToMegabytes() == other.ToMegabytes()));
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The object to compare with the current object. </param>
        /// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
        public Boolean Equals(Duration other)
        {
            // Strict form: unlike CompareTo and the ordering operators, this also requires the
            // same unit, so 60 seconds and 1 minute compare as neither less nor greater yet are
            // not Equal.
            return Equals(other, true);
        }


        public Boolean Equals(TimeSpan other)
        {
            // Goes through the implicit TimeSpan operator, so a data-size duration compares as
            // TimeSpan.Zero.
            return ((TimeSpan) this).Equals(other);
        }

        /// <summary>
        /// Accepts a boxed Duration or TimeSpan; any other type, including null, is unequal.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            if (obj is Duration)
            {
                return Equals((Duration) obj);
            }
            else if (obj is TimeSpan)
            {
                return Equals((TimeSpan) obj);
            }

            return false;
        }


        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override Int32 GetHashCode()
        {
            // Hashes the TimeSpan form, so Equal durations (same value and unit) share a hash, and
            // all data sizes share the hash of TimeSpan.Zero.
            return ((TimeSpan) this).GetHashCode();
        }


        /// <summary>
        /// Groups units as the unit-insensitive Equals does: time units by TimeSpan, data sizes by
        /// truncated megabytes.
        /// </summary>
        public Int32 CompareTo(Duration other)
        {
            if (Unit.IsTimeUnit() && other.Unit.IsTimeUnit())
            {
                return CompareTo((TimeSpan) other);
            }

            if (!Unit.IsTimeUnit() && !other.Unit.IsTimeUnit())
            {
                return ToMegabytes().CompareTo(other.ToMegabytes());
            }

            return 1; // 1 forces the error message in test units
        }


        public Int32 CompareTo(TimeSpan other)
        {
            // A data-size duration compares here as TimeSpan.Zero.
            return ((TimeSpan) this).CompareTo(other);
        }


        /// <summary>
        /// Non-generic entry point; null falls into the last branch.
        /// </summary>
        Int32 IComparable.CompareTo(Object obj)
        {
            if (obj is TimeSpan)
            {
                return CompareTo((TimeSpan) obj);
            }
            else if (obj is Duration)
            {
                return CompareTo((Duration) obj);
            }
            else
            {
                return Int32.MaxValue; // Max value forces the error message in test units
            }
        }

        #endregion Overridden Methods

        #region Operators

        /// <summary>
        /// Implicit, so a Duration is accepted wherever a TimeSpan is expected; data sizes become
        /// TimeSpan.Zero.
        /// </summary>
        public static implicit operator TimeSpan(Duration duration)
        {
            return ToTimeSpan(duration.Value, duration.Unit);
        }


        /// <summary>
        /// All four operators go through CompareTo(Duration); for a time unit against a data size
        /// it returns 1, so &gt; and &gt;= are true and &lt; and &lt;= false whichever side is
        /// which.
        /// </summary>
        public static bool operator <(Duration value1, Duration value2)
        {
            return (value1.CompareTo(value2) < 0);
        }


        public static bool operator <=(Duration value1, Duration value2)
        {
            return (value1.CompareTo(value2) <= 0);
        }


        public static bool operator >(Duration value1, Duration value2)
        {
            return (value1.CompareTo(value2) > 0);
        }


        public static bool operator >=(Duration value1, Duration value2)
        {
            return (value1.CompareTo(value2) >= 0);
        }

        #endregion Operators


        #region XML serialization

        /// <summary>
        /// Allows to reads the duration from an xml reader.
        /// </summary>
        /// <param name="reader">The reader to read the value from.</param>
        /// <returns>The duration read from the reader.</returns>
        public static Duration ReadXml(XmlReader reader)
        {
            // Moves onto the element so its attributes can be read even when the reader starts on
            // whitespace or a declaration.
            reader.MoveToContent();

            // get data from attributes
            var value = reader.GetAttribute<Double>(XML_VALUE);
            var unit = reader.GetAttribute<DurationUnit>(XML_UNIT);

            return new Duration(value, unit);
        }


        /// <summary>
        /// Writes only the two attributes, so the caller must have opened the element and closes it
        /// afterwards.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            // Add attributes holding data
            writer.WriteAttributeString(XML_VALUE, Value);
            writer.WriteAttributeString(XML_UNIT, Unit);
        }

        #endregion XML serialization

        #region Private methods

        /// <summary>
        /// Fractional count of unit in value with the same calendar factors as ToTimeSpan: 45 days
        /// gives 1.5 months. Data-size units throw NotSupportedException.
        /// </summary>
        private static Double GetNumeric(TimeSpan value, DurationUnit unit)
        {
            switch (unit)
            {
                case DurationUnit.Millisecond:
                    return value.TotalMilliseconds;

                case DurationUnit.Second:
                    return value.TotalSeconds;

                case DurationUnit.Minute:
                    return value.TotalMinutes;

                case DurationUnit.Hour:
                    return value.TotalHours;

                case DurationUnit.Day:
                    return value.TotalDays;

                case DurationUnit.Week:
                    return value.TotalDays / DAYS_IN_WEEK;

                case DurationUnit.Month:
                    return value.TotalDays / DAYS_IN_MONTH;

                case DurationUnit.Year:
                    return value.TotalDays / DAYS_IN_YEAR;

                default:
                    throw new NotSupportedException(nameof(unit));
            }
        }


        /// <summary>
        /// Inverse of GetNumeric for time units: 2 weeks gives 14 days. Data sizes give
        /// TimeSpan.Zero; Undefined or any other value throws NotSupportedException.
        /// </summary>
        private static TimeSpan ToTimeSpan(Double value, DurationUnit unit)
        {
            try
            {
                switch (unit)
                {
                    case DurationUnit.Year:
                        return TimeSpan.FromDays(value * DAYS_IN_YEAR);

                    case DurationUnit.Month:
                        return TimeSpan.FromDays(value * DAYS_IN_MONTH);

                    case DurationUnit.Week:
                        return TimeSpan.FromDays(value * DAYS_IN_WEEK);

                    case DurationUnit.Day:
                        return TimeSpan.FromDays(value);

                    case DurationUnit.Hour:
                        return TimeSpan.FromHours(value);

                    case DurationUnit.Minute:
                        return TimeSpan.FromMinutes(value);

                    case DurationUnit.Second:
                        return TimeSpan.FromSeconds(value);

                    case DurationUnit.Millisecond:
                        return TimeSpan.FromMilliseconds(value);

                    case DurationUnit.Megabyte :
                    case DurationUnit.Gigabyte:
                        return TimeSpan.Zero;

                    default :
                        throw new NotSupportedException();
                }
            }
            catch (OverflowException)
            {
                // A value beyond the TimeSpan range clamps to TimeSpan.MaxValue instead of
                // throwing.
                return TimeSpan.MaxValue;
            }
        }

        #endregion Private methods
    }
}
