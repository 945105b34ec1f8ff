/*
 * Abstract protobuf-contracted data item whose quality and quality errors are both derived from
 * its Flags through the DataFlagsExtension mapping. Subclasses only have to supply Flags, and
 * every item reports the package id held by GlobalProvider.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.BasicMath;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.BasicMath
{
    [ProtoContract]
    public abstract class DataItem : LantariaDataItem
    {
        protected DataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp) : base(identifier, timeStamp)
        {
        }

        protected DataItem()
        {
        }

        public override PackageIdentifier Package => GlobalProvider.PackageId;

        protected override LantariaQuality GetQuality()
        {
            return Flags.ToLantariaQuality();
        }

        protected override IEnumerable<string> GetQualityErrors()
        {
            return Flags.ToLantariaError();
        }

        /// <summary>
        /// This single value drives both GetQuality and GetQualityErrors.
        /// </summary>
        public abstract DataFlags Flags { get; }
    }
}
