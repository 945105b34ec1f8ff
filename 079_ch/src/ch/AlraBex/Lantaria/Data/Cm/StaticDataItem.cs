/*
 * Adds an optional speed to this package's data items, serialized as a protobuf member, and
 * exposes the item's configuration as a CmStaticDataEntity through the static data item interface.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.Cm
{
    [ProtoContract]
    public abstract class StaticDataItem : DataItem, ILantariaStaticDataItem

    {
        [ProtoMember(1)]
        private readonly float? m_speed;


        IStaticDataEntity ILantariaStaticDataItem.Configuration => GetConfiguration<CmStaticDataEntity>();

        /// <summary>
        /// A null speed means none was supplied. Speed then returns 0, so check IsSpeedAvailable to
        /// tell a real zero from a missing value.
        /// </summary>
        public override bool IsSpeedAvailable => m_speed.HasValue;

        public override float Speed => m_speed ?? 0f;

        protected StaticDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, DataFlags flags,
                                 float? speed)
            : base(identifier, timeStamp, flags)
        {
            m_speed = speed;
        }

        protected StaticDataItem()
        {
        }
    }
}
