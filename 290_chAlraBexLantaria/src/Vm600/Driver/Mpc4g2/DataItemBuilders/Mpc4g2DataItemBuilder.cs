/*
 * Holds the logic shared by the builders that turn raw Mpc4g2 readings into data items. The
 * constructor records once whether the entity has an active specific alarm. Derived CreateItem
 * methods use GetValue to drop non-finite readings, Max to merge the severities of combined parts,
 * and GetSeverityLevel to replace severities when no such alarm exists.
 */
using System;
using System.Linq;

using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Data.Mpc4g2;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.DataItemBuilders
{
    public abstract class Mpc4g2DataItemBuilder
    {
        private readonly bool _hasFixedLimitsAlarm;

        protected Mpc4g2DataItemBuilder(IMpc4g2StaticDataEntity staticDataEntity)
        {
            // True only if at least one SpecificAlarms entry is non-null and active; a null
            // SpecificAlarms sequence makes Any throw ArgumentNullException.
            _hasFixedLimitsAlarm = staticDataEntity.SpecificAlarms.Any(alarm => alarm != null && alarm.IsActive);
        }

        public abstract Mpc4g2DataItem CreateItem(uint reference, DateTime timestamp, Single value, Mpc4g2DataFlags flags, SeverityLevel protectionSeverityLevel, SeverityLevel monitoringSeverityLevel, Single? speed);

        protected Single? GetValue(Single? value)
        {
            if (value != null)
            {
                // NaN and both infinities become null: PositiveInfinity yields null, while 2.5 is
                // returned unchanged.
                if (Single.IsInfinity(value.Value) || Single.IsNaN(value.Value))
                {
                    return null;
                }
            }
            return value;
        }

        protected static SeverityLevel Max(params SeverityLevel[] severities)
        {
            // Folds the underlying byte values starting from 0, so Max(level 2, level 5) returns
            // level 5 and a call with no arguments returns (SeverityLevel)0.
            return (SeverityLevel)severities.Aggregate((byte)0, (current, currentLevel) => Math.Max(current, (byte)currentLevel));
        }

        protected SeverityLevel GetSeverityLevel(SeverityLevel level)
        {
            return _hasFixedLimitsAlarm ? level : SeverityLevel.NotApplicable;
        }
    }
}
