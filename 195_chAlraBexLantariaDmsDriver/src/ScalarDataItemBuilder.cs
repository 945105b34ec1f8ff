/*
 * Turns each sample of a single configured reference directly into a scalar data item, with no
 * pending state kept between calls. GetValue cleans and offsets the sample, and the severity is
 * kept only when the entity has an active specific alarm.
 */
using System;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Data.Dms;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
    class ScalarDataItemBuilder:DataItemBuilder
    {
        private readonly IDmsScalarDataEntity _entity;
        private readonly uint _reference;
        
        public ScalarDataItemBuilder(DmsXtranScalarDataEntity entity,uint[] references) : base(entity)
        {
            if (references == null)
            {
                throw new ArgumentNullException(nameof(references));
            }
            
            // Exactly one reference is accepted.
            if (references.Length != 1)
            {
                throw new ArgumentException("references must be of length 2.",nameof(references));
            }
            
            _entity = entity ?? throw new ArgumentNullException(nameof(entity));
            _reference = references[0];
        }

        public override DmsStaticDataItem CreateItem(uint reference, DateTime timeStamp, float value, DmsDataFlags flags, SeverityLevel severity,float? speed)
        {
            // Any reference other than the configured one throws rather than producing an item.
            if (reference != _reference)
            {
                throw new ArgumentException($"Unknown reference value {reference};", nameof(reference));
            }
            var ret = new DmsScalarDataItem(_entity, timeStamp, GetValue(value), flags, speed);
            ret.SeverityLevel = GetSeverityLevel(severity);
            return ret;
        }
    }
}
