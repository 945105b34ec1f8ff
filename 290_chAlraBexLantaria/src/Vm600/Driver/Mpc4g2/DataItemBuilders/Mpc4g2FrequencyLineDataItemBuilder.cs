/*
 * Pairs an amplitude reading and a frequency reading, which arrive in separate CreateItem calls,
 * into one frequency-line data item. The first of the two to arrive is held in a DataItemPart
 * field and the call returns null. The call that brings its counterpart builds the item from both,
 * merges their severities and clears the held part, so at most one part is held between calls.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Data.Mpc4g2;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.DataItemBuilders
{
    public class Mpc4g2FrequencyLineDataItemBuilder : Mpc4g2DataItemBuilder
    {
        private readonly Mpc4g2FrequencyLineDomainDataEntity _entity;
        /// <summary>
        /// references[0] identifies amplitude readings and references[1] identifies frequency
        /// readings; CreateItem rejects any other reference.
        /// </summary>
        private readonly uint _amplitudeReference;
        private readonly uint _frequencyReference;
        private DataItemPart _amplitude;
        private DataItemPart _frequency;

        public Mpc4g2FrequencyLineDataItemBuilder(Mpc4g2FrequencyLineDomainDataEntity entity, uint[] references)
            : base(entity)
        {
            if (references == null)
            {
                throw new ArgumentNullException("references");
            }
            if (references.Length != 2)
            {
                throw new ArgumentException("Length not equal 2", "references");
            }
            _entity = entity ?? throw new ArgumentNullException("entity");
            _amplitudeReference = references[0];
            _frequencyReference = references[1];
        }

        public override Mpc4g2DataItem CreateItem(uint reference, DateTime timestamp, float value, Mpc4g2DataFlags flags, SeverityLevel protectionSeverityLevel, SeverityLevel monitoringSeverityLevel, float? speed)
        {
            Mpc4g2DataItem item;
            // A NaN or infinite reading becomes null here, which makes the combined value below
            // null.
            var currentValue = GetValue(value);

            if (reference == _amplitudeReference)
            {
                if (_frequency == null)
                {
                    // A second amplitude that arrives before any frequency overwrites the held
                    // one, so only the latest amplitude is paired.
                    _amplitude = new DataItemPart(currentValue, monitoringSeverityLevel, protectionSeverityLevel);
                    item = null;
                }
                else
                {
                    // Timestamp, flags and speed come from this completing call, and the value is
                    // null if either part is null. Example: a held frequency severity at level 3
                    // and a monitoring severity of level 1 in this call give level 3, or
                    // NotApplicable when the entity has no active specific alarm.
                    item = new Mpc4g2FrequencyLineDataItem(_entity, timestamp, currentValue != null && _frequency.Value != null ? new LantariaFrequencyLineValue(currentValue.Value, _frequency.Value.Value) : null, flags, speed)
                           {
                               SeverityLevel = GetSeverityLevel(Max(monitoringSeverityLevel, _frequency.Severity)),
                               ProtectionSeverityLevel = GetSeverityLevel(Max(protectionSeverityLevel, _frequency.ProtectionSeverity))
                           };
                    // Clearing the held frequency returns the builder to its empty state for the
                    // next pair.
                    _frequency = null;
                }
            } else if (reference == _frequencyReference)
            {
                if (_amplitude == null)
                {
                    _frequency = new DataItemPart(currentValue, monitoringSeverityLevel, protectionSeverityLevel);
                    item = null;
                }
                else
                {
                    // The argument order mirrors the amplitude branch: the held amplitude comes
                    // first and the current frequency second.
                    item = new Mpc4g2FrequencyLineDataItem(_entity, timestamp, currentValue != null && _amplitude.Value != null ? new LantariaFrequencyLineValue(_amplitude.Value.Value, currentValue.Value) : null, flags, speed)
                           {
                               SeverityLevel = GetSeverityLevel(Max(monitoringSeverityLevel, _amplitude.Severity)),
                               ProtectionSeverityLevel = GetSeverityLevel(Max(protectionSeverityLevel, _amplitude.ProtectionSeverity))
                           };
                    _amplitude = null;
                }
            }
            else
            {
                throw new ArgumentException("Unexpected reference", "reference");
            }
            return item;
        }
    }
}
