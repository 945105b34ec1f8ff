/*
 * Pairs separate amplitude and frequency samples, each arriving under its own reference number,
 * into one frequency-line data item. The first part to arrive is stored as pending state and the
 * call returns null. When the other part arrives, the item is built from both, the pending part is
 * cleared, and the arriving call's timestamp, flags and speed are used. At most one part is
 * pending at a time, and a repeated part that arrives before its partner replaces the earlier one.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Data.Dms;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
    class FrequencyLineDataItemBuilder : DataItemBuilder
    {
        private readonly DmsXtranFrequencyLineDataEntity _entity;
        private readonly uint _amplitudeReference;
        private readonly uint _frequencyReference;

        private Common.Driver.DataItemPart _amplitude;
        private Common.Driver.DataItemPart _frequency;
        
        /// <summary>
        /// references[0] is the amplitude reference and references[1] the frequency reference; an
        /// array of any other length throws.
        /// </summary>
        public FrequencyLineDataItemBuilder(DmsXtranFrequencyLineDataEntity entity,uint[] references) : base(entity)
        {
            if (references == null)
            {
                throw new ArgumentNullException(nameof(references));
            }
            
            if (references.Length != 2)
            {
                throw new ArgumentException("references must be of length 2.",nameof(references));
            }
            
            _entity = entity ?? throw new ArgumentNullException(nameof(entity));
            _amplitudeReference = references[0];
            _frequencyReference = references[1];
        }

        public override DmsStaticDataItem CreateItem(uint reference, DateTime timeStamp, float value, DmsDataFlags flags, SeverityLevel severity, float? speed)
        {
            // Both parts pass through GetValue, so a NaN or infinite sample becomes null before
            // pairing.
            var referenceValue = GetValue(value);
            
            if (reference == _amplitudeReference)
            {
                if(_frequency==null)
                {
                    _amplitude =
                        new Common.Driver.DataItemPart(referenceValue, severity, SeverityLevel.NotApplicable);
                    return null;
                }
                // The value is null if either part is null, and the severity is the higher of the
                // two parts. For example, a stored frequency of 50 and an arriving amplitude of
                // 1.2 yield the value (1.2, 50).
                var dataItem = new DmsFrequencyLineDataItem(_entity, timeStamp,
                    referenceValue.HasValue&&_frequency.Value.HasValue
                        ? new LantariaFrequencyLineValue(referenceValue.Value, _frequency.Value.Value)
                        : null, flags,speed); 
                dataItem.SeverityLevel = GetSeverityLevel(Max(severity,_frequency.Severity));
                _frequency = null;
                return dataItem;
            }
            
            if (reference == _frequencyReference)
            {
                if(_amplitude==null)
                {
                    _frequency =
                        new Common.Driver.DataItemPart(referenceValue, severity, SeverityLevel.NotApplicable);
                    return null;
                }
                var dataItem = new DmsFrequencyLineDataItem(_entity, timeStamp,
                    referenceValue.HasValue&&_amplitude.Value.HasValue
                        ? new LantariaFrequencyLineValue(_amplitude.Value.Value, referenceValue.Value)
                        : null, flags, speed);
                dataItem.SeverityLevel = GetSeverityLevel(Max(severity,_amplitude.Severity));
                _amplitude = null;
                return dataItem;
            }

            // A reference that matches neither configured number throws instead of being ignored.
            throw new ArgumentException($"Unknown reference value {reference}", nameof(reference));
        }
    }
}
