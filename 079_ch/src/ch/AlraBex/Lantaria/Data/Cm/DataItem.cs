/*
 * Base for this package's data items: it stores the item's flags in the protobuf contract and
 * derives the item's quality and quality error texts from them through DataFlagsExtension.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.Cm
{
    [ProtoContract]
    public abstract class DataItem : LantariaDataItem
    {
        [ProtoMember(1)]
        private readonly DataFlags m_flags;

        public DataFlags Flags => m_flags;

        public override PackageIdentifier Package => CmGlobalProvider.PackageId;

        protected DataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, DataFlags flags)
            : base(identifier, timeStamp)
        {
            m_flags = flags;
        }

        /// <summary>
        /// Leaves m_flags at its default unless the serializer fills it in.
        /// </summary>
        protected DataItem()
        {
        }

        protected override LantariaQuality GetQuality()
        {
            return Flags.ToLantariaQuality();
        }

        protected override IEnumerable<string> GetQualityErrors()
        {
            return Flags.ToLantariaError();
        }
    }
}
