/*
 * Abstract data item with fixed flags and no speed. The flags are given at construction,
 * serialized as protobuf member 1, and feed DataItem's quality mapping. Speed is always
 * unavailable and reads 0, and the interface Configuration property reads through the subclass's
 * GetConfiguration.
 */
using System;
using ch.AlraBex.Lantaria.BasicMath;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.BasicMath
{
    [ProtoContract]
    public abstract class StaticDataItem : DataItem, ILantariaStaticDataItem
    {
        [ProtoMember(1)]
        private readonly DataFlags m_flags;

        public override bool IsSpeedAvailable => false;

        public override float Speed => 0.0f;

        protected StaticDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, DataFlags flags) : base(identifier, timeStamp)
        {
            m_flags = flags;
        }

        protected StaticDataItem()
        {
        }

        public override DataFlags Flags => m_flags;

        IStaticDataEntity ILantariaStaticDataItem.Configuration => GetConfiguration<IStaticDataEntity>();
    }
}
