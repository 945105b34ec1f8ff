/*
 * Pairs an amplitude sample and an angle sample, each under its own reference number, into one
 * vector data item holding a polar value. The first part to arrive is stored and the call returns
 * null. When its partner arrives, the item is built and the stored part is cleared. Before use,
 * ComputeAbsolutePosition shifts the angle by the sensor orientation of the input channel of the
 * entity's X processing block and wraps it by 2π.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Data.Dms;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
    class SElteToItemBuilder : DataItemBuilder
    {
        private readonly DmsXtranSElteToEntity _entity;
        private readonly uint _amplitudeReference;
        private readonly uint _angleReference;

        private Common.Driver.DataItemPart _amplitude;
        private Common.Driver.DataItemPart _angle;
        public SElteToItemBuilder(DmsXtranSElteToEntity entity,uint[] references) : base(entity)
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
            _angleReference = references[1];
        }

        public override DmsStaticDataItem CreateItem(uint reference, DateTime timeStamp, float value, DmsDataFlags flags, SeverityLevel severity, float? speed)
        {
            var referenceValue = GetValue(value);
            
            if (reference == _amplitudeReference)
            {
                if(_angle==null)
                {
                    _amplitude =
                        new Common.Driver.DataItemPart(referenceValue, severity, SeverityLevel.NotApplicable);
                    return null;
                }

                // The value is null if either part is null, and the severity is the higher of the
                // two parts.
                var item = new DmsVectorDataItem(_entity, timeStamp,
                    referenceValue.HasValue && _angle.Value.HasValue
                        ? new LantariaPolarValue(referenceValue.Value,
                            ComputeAbsolutePosition(_angle.Value.Value))
                        : null, flags,speed);
                
                item.SeverityLevel = GetSeverityLevel(Max(severity,_angle.Severity));
                _angle = null;
                return item;
            }
            if (reference == _angleReference)
            {
                if(_amplitude==null)
                {
                    _angle =
                        new Common.Driver.DataItemPart(referenceValue, severity, SeverityLevel.NotApplicable);
                    return null;
                }

                var item = new DmsVectorDataItem(_entity, timeStamp,
                    referenceValue.HasValue && _amplitude.Value.HasValue
                        ? new LantariaPolarValue(_amplitude.Value.Value,
                            ComputeAbsolutePosition(referenceValue.Value))
                        : null, flags,speed);
                item.SeverityLevel = GetSeverityLevel(Max(severity,_amplitude.Severity));
                _amplitude = null;
                return item;
            }
            // A reference that matches neither configured number throws.
            throw new ArgumentException($"Unknown reference value {reference}", nameof(reference));
        }
        
        /// <summary>
        /// Converts the sensor orientation to the mathematical angle convention in radians, adds
        /// the angle sample (which has already been through GetValue), and takes the float
        /// remainder by 2π. For example, an orientation of π/2 ≈ 1.5708 and a sample of 5.0 give
        /// 6.5708 % 6.2832 ≈ 0.2876. A negative sum stays negative, because C# % keeps the sign of
        /// the dividend.
        /// </summary>
        private float ComputeAbsolutePosition(float value)
        {
            return (float) (_entity.DualShaftRelativeProcessingBlock.XProcessingBlock.InputChannel.SensorOrientation.ConvertTo(SystemUnitsProvider.AngleConventions.Mathematical)
                .ConvertValueTo(SystemUnitsProvider.Units.Radian)
                            + value) % (float)(2 * Math.PI);
               
        }
    }
}
