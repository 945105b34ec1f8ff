/*
 * Wraps each single reading directly into a scalar data item, producing one item per CreateItem
 * call and keeping no state between calls.
 */
using System;

using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Data.Mpc4g2;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.DataItemBuilders
{
    public class Mpc4g2ScalarDataItemBuilder : Mpc4g2DataItemBuilder
    {
        private readonly IMpc4g2ScalarDataEntity _entity;
        private readonly uint _reference;

        public Mpc4g2ScalarDataItemBuilder(IMpc4g2ScalarDataEntity entity, uint[] references) : base(entity)
        {
            if (references == null)
            {
                throw new ArgumentNullException("references");
            }
            if (references.Length != 1)
            {
                throw new ArgumentException("Length not equal 1", "references");
            }
            _entity = entity ?? throw new ArgumentNullException("entity");
            _reference = references[0];
        }

        public override Mpc4g2DataItem CreateItem(uint reference, DateTime timestamp, float value, Mpc4g2DataFlags flags, SeverityLevel protectionSeverityLevel, SeverityLevel monitoringSeverityLevel, float? speed)
        {
            // A mismatched reference throws; the multi-part builders return null only while they
            // wait for parts.
            if (reference != _reference)
            {
                throw new ArgumentException("Unexpected reference", "reference");
            }

            // The item is never null, but its value is null for a NaN or infinite reading. Both
            // severities become NotApplicable when the entity has no active specific alarm.
            return new Mpc4g2ScalarDataItem(_entity, timestamp, GetValue(value), flags, speed)
                   {
                       SeverityLevel = GetSeverityLevel(monitoringSeverityLevel),
                       ProtectionSeverityLevel = GetSeverityLevel(protectionSeverityLevel)
                   };
        }
    }
}
