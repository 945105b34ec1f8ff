/*
 * Holds a time range setting, either a named relative option or explicit start and end times, and
 * turns it into a concrete TimeRange. The same four properties are stored two ways: through
 * protobuf member numbers, and through a PersistedElementDefinition whose lambdas read and write
 * them and whose factory creates an empty instance. CalculateUtcTimeRange picks start and end for
 * the current option, and ToString gives display text.
 */
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    [ProtoContract]
    public class TimeRangeOptionsBase : IDefinedObject, IDefinitionCapableObject
    {
        /// <summary>
        /// Each entry pairs a property name with getter and setter lambdas; a new property needs
        /// its own entry to be persisted through this definition.
        /// </summary>
        public static readonly PersistedElementDefinition<TimeRangeOptionsBase> PersistanceDefinition = new PersistedElementDefinition<TimeRangeOptionsBase>(
            "Name",
            new IPropertyDefinition<TimeRangeOptionsBase>[]
            {
                new ObjectDefinition<TimeRangeOptionsBase, TimeRangeOption>(
                    nameof(TimeRangeOption),
                    n => n.TimeRangeOption,
                    (n, v) => n.TimeRangeOption = v,
                    true),
                new ObjectDefinition<TimeRangeOptionsBase, Duration>(
                    nameof(LastXValue),
                    n => n.LastXValue,
                    (n, v) => n.LastXValue = v,
                    true),
                new ObjectDefinition<TimeRangeOptionsBase, DateTime>(
                    nameof(FromTime),
                    n => n.FromTime,
                    (n, v) => n.FromTime = v,
                    true),
                new ObjectDefinition<TimeRangeOptionsBase, DateTime>(
                    nameof(ToTime),
                    n => n.ToTime,
                    (n, v) => n.ToTime = v,
                    true),
            },
            () => new TimeRangeOptionsBase());

        /// <summary>
        /// Virtual so derived classes can return their own definition; the base returns the shared
        /// static one.
        /// </summary>
        public virtual IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Protobuf identifies these members by the numbers 1 to 4 in serialized data, so changing
        /// or reusing a number breaks reading data already written.
        /// </summary>
        [ProtoMember(1)]
        public TimeRangeOption TimeRangeOption { get; set; }

        [ProtoMember(2)]
        public Duration LastXValue { get; set; }

        [ProtoMember(3)]
        public DateTime FromTime { get; set; }

        [ProtoMember(4)]
        public DateTime ToTime { get; set; }

        public virtual TimeRange CalculateUtcTimeRange(DateTime executionTime)
        {
            // Only the Kind is checked. A value from DateTime.Now has Kind Local and throws here,
            // while FromTime and ToTime are returned without such a check.
            if (executionTime.Kind != DateTimeKind.Utc)
            {
                throw new ArgumentException("The execution time must be in UTC.", nameof(executionTime));
            }
            DateTime startTime;
            DateTime endTime;
            switch (TimeRangeOption)
            {
                case TimeRangeOption.CustomDate:
                    startTime = FromTime;
                    endTime = ToTime;
                    break;
                case TimeRangeOption.SinceBeginning:
                    // ToUniversalTime gives Kind Utc. The end comes from
                    // LantariaEnvironment.Instance.Now, so this option ignores executionTime.
                    startTime = DateTime.MinValue.ToUniversalTime();
                    endTime = LantariaEnvironment.Instance.Now;
                    break;
                case TimeRangeOption.ForAllTimes:
                    // Handled as its own case so the message names SinceBeginning instead of
                    // falling to the default.
                    throw new NotSupportedException("ForAllTimes option is removed, use SinceBeginning instead, see TFS IEB-4172 for detail");
                // Only these six relative options are computed here. Others that ToString accepts,
                // such as Last1Month, Today or ThisYear, reach the default and throw.
                case TimeRangeOption.Last1Minute:
                case TimeRangeOption.Last1Hour:
                case TimeRangeOption.Last1Day:
                case TimeRangeOption.Last1Week:
                case TimeRangeOption.Last4Weeks:
                case TimeRangeOption.ThisMonth:
                    // these base time range can be calculated and does not need specified start and end time
                    Lantaria.Utils.ComputeTimeRange(executionTime, TimeRangeOption, LastXValue, out startTime, out endTime);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return new TimeRange(startTime, endTime);
        }

        public override string ToString()
        {
            // Unlike CalculateUtcTimeRange, this accepts ForAllTimes and every relative option
            // listed; the relative options return the enum member name, so Last1Hour prints as
            // Last1Hour.
            switch (TimeRangeOption)
            {
                case TimeRangeOption.CustomDate:
                    return $"{FromTime:mm:ss dd.MM.yyyy} - {ToTime:mm:ss dd.MM.yyyy}";
                case TimeRangeOption.SinceBeginning:
                    return "Since Beginning";
                case TimeRangeOption.ForAllTimes:
                    return "For All Times";
                case TimeRangeOption.Last1Minute:
                case TimeRangeOption.Last1Hour:
                case TimeRangeOption.Last1Day:
                case TimeRangeOption.Last1Week:
                case TimeRangeOption.Last4Weeks:
                case TimeRangeOption.Last1Month:
                case TimeRangeOption.Last1Year:
                case TimeRangeOption.Today:
                case TimeRangeOption.Yesterday:
                case TimeRangeOption.ThisWeek:
                case TimeRangeOption.ThisMonth:
                case TimeRangeOption.ThisYear:
                    return TimeRangeOption.ToString();
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
