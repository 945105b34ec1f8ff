/*
 * Combines three separately arriving samples (amplitude, phase and frequency), each under its own
 * reference number, into one phasor data item. A part whose two partners are not both pending is
 * stored, replacing any earlier value for that part, and the call returns null. Once the third
 * distinct part arrives while the other two are pending, the item is built with that call's
 * timestamp, flags and speed, and the two pending parts are cleared. Severity is the highest of
 * the three parts, reduced to NotApplicable by GetSeverityLevel when the entity has no active
 * specific alarm.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Data.Dms;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
    class PhasorDataItemBuilder : DataItemBuilder
    {
        private readonly DmsXtranPhasorDataEntity _entity;
        private readonly uint _amplitudeReference;
        private readonly uint _phaseReference;
        private readonly uint _frequencyReference;

        private Common.Driver.DataItemPart _amplitude;
        private Common.Driver.DataItemPart _phase;
        private Common.Driver.DataItemPart _frequency;
        
        
        /// <summary>
        /// The reference order is fixed as amplitude, phase, frequency; an array of any other
        /// length throws.
        /// </summary>
        public PhasorDataItemBuilder(DmsXtranPhasorDataEntity entity,uint[] references) : base(entity)
        {
            if (references == null)
            {
                throw new ArgumentNullException(nameof(references));
            }
            
            if (references.Length != 3)
            {
                throw new ArgumentException("references must be of length 3.",nameof(references));
            }
            
            _entity = entity ?? throw new ArgumentNullException(nameof(entity));
            _amplitudeReference = references[0];
            _phaseReference = references[1];
            _frequencyReference = references[2];
        }

        public override DmsStaticDataItem CreateItem(uint reference, DateTime timeStamp, float value, DmsDataFlags flags, SeverityLevel severity,float? speed)
        {
            var referenceValue = GetValue(value);
            
            if (reference == _amplitudeReference)
            {
                // Example: phase and then frequency arrive and are stored, so when amplitude
                // arrives next this check fails and the item is built. If only phase were pending,
                // the amplitude would be stored instead.
                if(_phase==null||_frequency==null)
                {
                    _amplitude =
                        new Common.Driver.DataItemPart(referenceValue, severity, SeverityLevel.NotApplicable);
                    return null;
                }
                // The value is null if any of the three parts is null, for instance a NaN phase
                // turned into null by GetValue; the item is still produced, with its flags and
                // severity.
                var dataItem = new DmsPhasorDataItem(_entity, timeStamp,
                    referenceValue.HasValue&&_phase.Value.HasValue&&_frequency.Value.HasValue
                        ? new LantariaPhasorValue(referenceValue.Value, _phase.Value.Value,_frequency.Value.Value)
                        : null, flags,speed);
                dataItem.SeverityLevel = GetSeverityLevel(Max(severity,_phase.Severity,_frequency.Severity));
                _phase = null;
                _frequency = null;
                return dataItem;
            }
            if (reference == _phaseReference)
            {
                if(_amplitude==null||_frequency==null)
                {
                    _phase = 
                        new Common.Driver.DataItemPart(referenceValue, severity, SeverityLevel.NotApplicable);
                    return null;
                }
                var dataItem = new DmsPhasorDataItem(_entity,timeStamp,
                    referenceValue.HasValue&&_amplitude.Value.HasValue&&_frequency.Value.HasValue
                        ? new LantariaPhasorValue(_amplitude.Value.Value, referenceValue.Value,_frequency.Value.Value)
                        : null,                flags,speed);
                dataItem.SeverityLevel = GetSeverityLevel(Max(severity,_amplitude.Severity,_frequency.Severity));
                _amplitude = null;
                _frequency = null;
                return dataItem;
            }
            if (reference == _frequencyReference)
            {
                if(_amplitude==null||_phase==null)
                {
                    _frequency = 
                        new Common.Driver.DataItemPart(referenceValue, severity, SeverityLevel.NotApplicable);
                    return null;
                }
                var dataItem = new DmsPhasorDataItem(_entity,timeStamp,
                    referenceValue.HasValue&&_amplitude.Value.HasValue&&_phase.Value.HasValue
                        ? new LantariaPhasorValue(_amplitude.Value.Value, _phase.Value.Value,referenceValue.Value)
                        : null,                flags,speed);
                dataItem.SeverityLevel = GetSeverityLevel(Max(severity,_amplitude.Severity,_phase.Severity));
                // The arriving frequency was never stored, and at most two parts are ever pending,
                // so all three slots are empty afterwards.
                _amplitude = null;
                _phase = null;
                return dataItem;
            }
            
            throw new ArgumentException($"Unknown reference value {reference};", nameof(reference));
        }
    }
}
