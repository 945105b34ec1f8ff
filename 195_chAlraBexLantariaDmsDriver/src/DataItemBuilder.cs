/*
 * Base for builders that turn per-reference samples into DMS data items, with two values fixed per
 * static data entity at construction and shared by every later call. Subclasses clean and shift
 * each sample with GetValue, merge part severities with Max, and pass the merged level through
 * GetSeverityLevel.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Data.Dms;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
    public abstract class DataItemBuilder
    {
        private readonly bool _hasFixedLimitsAlarm;
        private readonly float _amplitudeConversionOffset;

        protected DataItemBuilder(DmsXtranStaticDataEntity staticDataEntity)
        {
            // True only if some non-null alarm in SpecificAlarms is active.
            _hasFixedLimitsAlarm = staticDataEntity.SpecificAlarms.Any(
                alarm => alarm != null && alarm.IsActive);
            
            _amplitudeConversionOffset = DataParser.GetAmplitudeConversionOffset(staticDataEntity);
        }
        
        public abstract DmsStaticDataItem CreateItem(uint reference, DateTime timeStamp, float value, DmsDataFlags flags,
            SeverityLevel severity, float? speed);
        
        protected float? GetValue(float? value)
        {
            if (value.HasValue)
            {
                // A NaN or infinite sample becomes null, and any other value gains the offset,
                // e.g. 2.5 with an offset of 0.5 becomes 3.0.
                return float.IsInfinity(value.Value) || float.IsNaN(value.Value)
                    ? null
                    : value + _amplitudeConversionOffset;
            }

            return value;
        }

        protected static SeverityLevel Max(params SeverityLevel[] severities)
        {
            // Folds the levels as bytes starting from 0, so the numerically largest level wins and
            // a call with no arguments yields level 0.
            return (SeverityLevel) severities.Aggregate((byte) 0, (current, currentLevel) => Math.Max(current, (byte) currentLevel));
        }

        protected SeverityLevel GetSeverityLevel(SeverityLevel level)
        {
            // Without an active specific alarm, every level collapses to NotApplicable.
            return _hasFixedLimitsAlarm ? level : SeverityLevel.NotApplicable;
        }
    }
}
