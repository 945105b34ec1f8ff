/*
 * Combines an amplitude reading and a phase reading, delivered in separate CreateItem calls, into
 * one vector data item that holds a polar value. Whichever arrives first is kept in a DataItemPart
 * field while the call returns null. The partner's call builds the item and clears the kept part,
 * so only one part is held between calls.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Data.Mpc4g2;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.DataItemBuilders
{
    public class Mpc4g2VectorDataItemBuilder : Mpc4g2DataItemBuilder
    {
        private readonly IMpc4g2VectorDataEntity _entity;
        private readonly uint _amplitudeReference;
        private readonly uint _phaseReference;
        private DataItemPart _amplitude;
        private DataItemPart _phase;

        public Mpc4g2VectorDataItemBuilder(IMpc4g2VectorDataEntity entity, uint[] references) : base(entity)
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
            // references[0] marks amplitude readings and references[1] marks phase readings.
            _amplitudeReference = references[0];
            _phaseReference = references[1];
        }

        public override Mpc4g2DataItem CreateItem(uint reference, DateTime timestamp, float value, Mpc4g2DataFlags flags, SeverityLevel protectionSeverityLevel, SeverityLevel monitoringSeverityLevel, float? speed)
        {
            Mpc4g2DataItem item;

            var currentValue = GetValue(value);

            if (reference == _amplitudeReference)
            {
                if (_phase == null)
                {
                    // A repeated amplitude that arrives before any phase replaces the held
                    // amplitude, so only the latest reading is paired.
                    _amplitude = new DataItemPart(currentValue, monitoringSeverityLevel, protectionSeverityLevel);
                    item = null;
                }
                else
                {
                    // The value is LantariaPolarValue(amplitude, phase) only if both readings are
                    // finite, and null otherwise; timestamp, flags and speed are taken from this
                    // call. Example: a held phase severity at level 4 and level 2 in this call
                    // give level 4 when an active specific alarm exists, and NotApplicable
                    // otherwise.
                    item = new Mpc4g2VectorDataItem(_entity, timestamp, currentValue != null && _phase.Value != null ? new LantariaPolarValue(currentValue.Value, _phase.Value.Value) : null, flags, speed)
                           {
                               SeverityLevel = GetSeverityLevel(Max(monitoringSeverityLevel, _phase.Severity)),
                               ProtectionSeverityLevel = GetSeverityLevel(Max(protectionSeverityLevel, _phase.ProtectionSeverity))
                           };
                    _phase = null;
                }
            }
            else if (reference == _phaseReference)
            {
                if (_amplitude == null)
                {
                    _phase = new DataItemPart(currentValue, monitoringSeverityLevel, protectionSeverityLevel);
                    item = null;
                }
                else
                {
                    // The polar value keeps amplitude first even though the phase is the current
                    // reading here.
                    item = new Mpc4g2VectorDataItem(_entity, timestamp, currentValue != null && _amplitude.Value != null ? new LantariaPolarValue(_amplitude.Value.Value, currentValue.Value) : null, flags, speed)
                           {
                               SeverityLevel = GetSeverityLevel(Max(monitoringSeverityLevel, _amplitude.Severity)),
                               ProtectionSeverityLevel = GetSeverityLevel(Max(protectionSeverityLevel, _amplitude.ProtectionSeverity))
                           };
                    _amplitude = null;
                }
            }
            else
            {
                // No held part is touched before this throw.
                throw new ArgumentException("Unexpected reference", "references");
            }
            return item;
        }
    }
}
