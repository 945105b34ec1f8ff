/*
 * Holds one optional float reading beside its configuration entity. The entity is read and
 * replaced through the generic configuration overrides.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Generic;

namespace ch.AlraBex.Lantaria.Data.Generic
{
    public class GenericScalarDataItem : GenericStaticDataItem, ILantariaScalarDataItem
    {
        private GenericScalarDataEntity m_entity;
        private readonly float? m_value;
        public override bool HasMeasurement => m_value.HasValue;
        /// <summary>
        /// A missing reading returns 0, the same as a measured zero, so HasMeasurement is the only
        /// way to distinguish them.
        /// </summary>
        public float Value => m_value ?? default;
        IScalarDataEntity ILantariaScalarDataItem.Configuration
        {
            get => GetConfiguration<IScalarDataEntity>();
            set => SetConfiguration(value);
        }
        public override DataType DataType => DataType.Scalar;

        public GenericScalarDataItem(GenericScalarDataEntity entity, DateTime timeStamp, float? value,
            GenericDataFlags dataFlags = GenericDataFlags.None, float? speed = default) : base(entity.Identifier, timeStamp,
            dataFlags, speed)
        {
            m_entity = entity;
            m_value = value;
        }
        protected override T GetConfiguration<T>()
        {
            return m_entity as T;
        }

        protected override void SetConfiguration<T>(T configuration)
        {
            // A value that is not a GenericScalarDataEntity leaves the field null.
            m_entity = configuration as GenericScalarDataEntity;
        }
    }
}
