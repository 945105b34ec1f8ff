/*
 * Base for static XMX items such as scalars and vectors. It stores the data flags and an optional
 * speed under protobuf tags 1 and 2. Derived classes supply the configuration through
 * GetConfiguration, which is used both by the interface Configuration property and by GetQuality.
 * For entities in the interpolation domain, quality is taken from the flags instead of the base
 * rule.
 */
using ProtoBuf;
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Data
{
    [ProtoContract(AsReferenceDefault = false, UseProtoMembersOnly = true)]
    public abstract class XmxStaticDataItem : XmxDataItem, ILantariaStaticDataItem
    {
        [ProtoMember(1)] private readonly XmxDataFlags _flags;
        [ProtoMember(2)] private readonly float?       _speed;


        /// <summary>
        /// A null speed means none was recorded. This property is how callers tell that apart from
        /// the 0 that Speed returns.
        /// </summary>
        public sealed override bool IsSpeedAvailable => _speed.HasValue;

        /// <summary>
        /// If the item doesn't have speed the value is set to 0.
        /// </summary>
        public sealed override float Speed => _speed ?? 0.0f;

        public sealed override XmxDataFlags Flags => _flags;

        #region ILantariaStaticDataItem Members

        /// <summary>
        /// Returns null when the derived item's configuration is not an IStaticDataEntity or has
        /// not been set.
        /// </summary>
        IStaticDataEntity ILantariaStaticDataItem.Configuration => GetConfiguration<IStaticDataEntity>();

        #endregion

        protected XmxStaticDataItem(ILantariaDataEntityIdentifier identifier,
            DateTime timeStamp, XmxDataFlags flags, float? speed)
            : base(identifier, timeStamp)
        {
            _flags = flags;
            _speed = speed;
        }

        #region Protobuf

        #pragma warning disable CS8618

        // for Protobuf deserialization
        protected XmxStaticDataItem()
        {
        }

        #pragma warning restore CS8618
        #endregion


        /// <summary>
        /// Only an XmxStaticDomainDataEntity in the Interpolation domain takes the flag-based
        /// quality, with true passed to ToLantariaQuality. A missing or different configuration
        /// makes the ?. expression null, which falls through to base.GetQuality().
        /// </summary>
        protected override LantariaQuality GetQuality() =>
            GetConfiguration<XmxStaticDomainDataEntity>()?.DataEntityDomain == DataEntityDomain.Interpolation
                ? Flags.ToLantariaQuality(true)
                : base.GetQuality();
    }
}
