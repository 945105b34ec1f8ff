/*
 * Holds one optional polar reading and also presents it in Cartesian form, converting on each
 * read. A missing reading returns zero-valued structs and sets HasMeasurement to false. The
 * configuration entity is read and replaced through the generic overrides.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Generic;
using System;


namespace ch.AlraBex.Lantaria.Data.Generic
{
    public class GenericVectorDataItem : GenericStaticDataItem, ILantariaVectorDataItem
    {
        private GenericVectorDataEntity m_entity;
        private readonly LantariaPolarValue? m_value;

        public override bool HasMeasurement => m_value.HasValue;
        public LantariaPolarValue Value => m_value ?? new LantariaPolarValue(0, 0);
        /// <summary>
        /// Converts on every access instead of caching the result.
        /// </summary>
        public LantariaCartesianValue CartesianValue => m_value?.ConvertToCartesian() ?? new LantariaCartesianValue(0, 0);

        IVectorDataEntity ILantariaVectorDataItem.Configuration
        {
            get => GetConfiguration<IVectorDataEntity>();
            set => SetConfiguration(value);
        }

        public override DataType DataType => DataType.Vector;

        public GenericVectorDataItem(GenericVectorDataEntity entity, DateTime timeStamp, LantariaPolarValue? value,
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
            // A value that is not a GenericVectorDataEntity leaves the field null.
            m_entity = configuration as GenericVectorDataEntity;
        }
    }
}
