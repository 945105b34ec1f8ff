/*
 * Base for single-value readings that adds an optional speed. Speed reads as 0 when missing, and
 * IsSpeedAvailable tells the two cases apart. The read-only configuration view goes through each
 * subclass's GetConfiguration.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System;

namespace ch.AlraBex.Lantaria.Data.Generic
{
    public abstract class GenericStaticDataItem : GenericDataItem, ILantariaStaticDataItem
    {
        private readonly float? m_speed;

        IStaticDataEntity ILantariaStaticDataItem.Configuration => GetConfiguration<IStaticDataEntity>();

        public override bool IsSpeedAvailable => m_speed.HasValue;
        public override float Speed => m_speed ?? default;

        protected GenericStaticDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp,
            GenericDataFlags dataFlags, float? speed) : base(identifier, timeStamp, dataFlags)
        {
            m_speed = speed;
        }
    }
}
