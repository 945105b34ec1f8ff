/*
 * Assembles a phasor data item from three readings (amplitude, phase and frequency) that arrive in
 * separate CreateItem calls in any order. A reading is held in its DataItemPart field until the
 * other two are both held. The call that completes the set builds the item, takes the highest
 * severities of all three and clears the two held parts. A reading is stored only while another is
 * missing, so at most two parts are held at once and all three are null after each item.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Data.Mpc4g2;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.DataItemBuilders
{
    public class Mpc4g2PhasorDataItemBuilder : Mpc4g2DataItemBuilder
    {
        private readonly IMpc4g2PhasorDataEntity _entity;
        private readonly uint _amplitudeReference;
        private readonly uint _phaseReference;
        private readonly uint _frequencyReference;
        private DataItemPart _amplitude;
        private DataItemPart _phase;
        private DataItemPart _frequency;

        public Mpc4g2PhasorDataItemBuilder(IMpc4g2PhasorDataEntity entity, uint[] references)
            : base(entity)
        {
            if (references == null)
            {
                throw new ArgumentNullException("references");
            }
            if (references.Length != 3)
            {
                throw new ArgumentException("Length not equal 3", "references");
            }
            _entity = entity ?? throw new ArgumentNullException("entity");
            // The positions in references fix the roles: index 0 is amplitude, 1 is phase and 2 is
            // frequency.
            _amplitudeReference = references[0];
            _phaseReference = references[1];
            _frequencyReference = references[2];
        }

        public override Mpc4g2DataItem CreateItem(uint reference, DateTime timestamp, float value, Mpc4g2DataFlags flags, SeverityLevel protectionSeverityLevel, SeverityLevel monitoringSeverityLevel, float? speed)
        {
            Mpc4g2DataItem item;
            // A non-finite reading becomes null, which nulls the whole phasor value, but the item
            // still carries severities and flags.
            var currentValue = GetValue(value);

            if (reference == _amplitudeReference)
            {
                // Both other parts must be held. With only one held, the amplitude is stored
                // (replacing any earlier amplitude) and nothing is returned. Example: the order
                // frequency, amplitude, phase returns null, null, and then the item on the phase
                // call.
                if (_phase == null || _frequency == null)
                {
                    _amplitude = new DataItemPart(currentValue, monitoringSeverityLevel, protectionSeverityLevel);
                    item = null;
                }
                else
                {
                    // The LantariaPhasorValue is built only when all three values are non-null.
                    // Its arguments are always in the order amplitude, phase, frequency, whichever
                    // call completes the set.
                    item = new Mpc4g2PhasorDataItem(_entity, timestamp, currentValue != null && _phase.Value != null && _frequency.Value != null ? new LantariaPhasorValue(currentValue.Value, _phase.Value.Value, _frequency.Value.Value) : null, flags, speed)
                           {
                               SeverityLevel = GetSeverityLevel(Max(monitoringSeverityLevel, _phase.Severity, _frequency.Severity)),
                               ProtectionSeverityLevel = GetSeverityLevel(Max(protectionSeverityLevel, _phase.ProtectionSeverity, _frequency.ProtectionSeverity))
                           };
                    // Clearing both held parts resets the builder; this branch never stores the
                    // amplitude.
                    _phase = null;
                    _frequency = null;
                }
            }
            else if (reference == _phaseReference)
            {
                if (_amplitude == null || _frequency == null)
                {
                    _phase = new DataItemPart(currentValue, monitoringSeverityLevel, protectionSeverityLevel);
                    item = null;
                }
                else
                {
                    item = new Mpc4g2PhasorDataItem(_entity, timestamp, currentValue != null && _amplitude.Value != null && _frequency.Value != null ? new LantariaPhasorValue(_amplitude.Value.Value, currentValue.Value, _frequency.Value.Value) : null, flags, speed)
                           {
                               SeverityLevel = GetSeverityLevel(Max(monitoringSeverityLevel, _amplitude.Severity, _frequency.Severity)),
                               ProtectionSeverityLevel = GetSeverityLevel(Max(protectionSeverityLevel, _amplitude.ProtectionSeverity, _frequency.ProtectionSeverity))
                           };
                    _amplitude = null;
                    _frequency = null;
                }
            }
            else if (reference == _frequencyReference)
            {
                if (_amplitude == null || _phase == null)
                {
                    _frequency = new DataItemPart(currentValue, monitoringSeverityLevel, protectionSeverityLevel);
                    item = null;
                }
                else
                {
                    item = new Mpc4g2PhasorDataItem(_entity, timestamp, currentValue != null && _amplitude.Value != null && _phase.Value != null ? new LantariaPhasorValue(_amplitude.Value.Value, _phase.Value.Value, currentValue.Value) : null, flags, speed)
                           {
                               SeverityLevel = GetSeverityLevel(Max(monitoringSeverityLevel, _amplitude.Severity, _phase.Severity)),
                               ProtectionSeverityLevel = GetSeverityLevel(Max(protectionSeverityLevel, _amplitude.ProtectionSeverity, _phase.ProtectionSeverity))
                           };
                    _amplitude = null;
                    _phase = null;
                }
            }
            else
            {
                // No state changes before this throw, so held parts survive an unexpected
                // reference.
                throw new ArgumentException("Unexpected reference", "reference");
            }
            return item;
        }
    }
}
