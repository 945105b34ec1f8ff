/*
 * Holds one optional phasor reading. Through explicit interface members it also presents the
 * reading as a polar vector, a Cartesian point and a frequency line, converting on every read.
 * With no value, HasMeasurement is false and every view returns a zero-valued struct. The three
 * Configuration properties all route through the same generic overrides to one entity field.
 * Setting any of them therefore replaces the entity for all, and a value that is not a
 * GenericPhasorDataEntity leaves the field null.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Generic;

namespace ch.AlraBex.Lantaria.Data.Generic
{
    public class GenericPhasorDataItem : GenericStaticDataItem, ILantariaPhasorDataItem
    {
        private GenericPhasorDataEntity m_entity;
        private readonly LantariaPhasorValue? m_value;
        public override bool HasMeasurement => m_value.HasValue;
        /// <summary>
        /// A missing reading looks like a real zero phasor here. Callers must check HasMeasurement
        /// to tell the two apart.
        /// </summary>
        public LantariaPhasorValue Value => m_value ?? new LantariaPhasorValue(0, 0, 0);
        LantariaPolarValue ILantariaVectorDataItem.Value => m_value?.ConvertToPolar() ?? new LantariaPolarValue(0, 0);
        LantariaCartesianValue ILantariaVectorDataItem.CartesianValue => m_value?.ConvertToCartesian() ?? new LantariaCartesianValue(0, 0);

        LantariaFrequencyLineValue ILantariaFrequencyLineDataItem.Value => m_value?.ConvertToFrequencyLine() ?? new LantariaFrequencyLineValue(0, 0);

        IPhasorDataEntity ILantariaPhasorDataItem.Configuration
        {
            get => GetConfiguration<IPhasorDataEntity>();
            set => SetConfiguration(value);
        }
        IVectorDataEntity ILantariaVectorDataItem.Configuration
        {
            get => GetConfiguration<IVectorDataEntity>();
            set => SetConfiguration(value);
        }
        IFrequencyLineDataEntity ILantariaFrequencyLineDataItem.Configuration
        {
            get => GetConfiguration<IFrequencyLineDataEntity>();
            set => SetConfiguration(value);
        }

        public override DataType DataType => DataType.Phasor;

        /// <summary>
        /// The optional speed and the flags go to the static base, where speed availability is
        /// decided.
        /// </summary>
        public GenericPhasorDataItem(GenericPhasorDataEntity entity, DateTime timeStamp, LantariaPhasorValue? value,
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
            m_entity = configuration as GenericPhasorDataEntity;
        }
    }
}
