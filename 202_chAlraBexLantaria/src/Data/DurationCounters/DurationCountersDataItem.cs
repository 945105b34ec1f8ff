/*
 * Abstract protobuf-net base for duration-counter data items. It binds items to the package id and
 * derives quality and quality errors from a Flags value that subclasses supply, through the
 * DataFlags extension methods. ProtoSerializationRegister adds it as a subtype of
 * LantariaDataItem, so derived items serialize through that chain.
 */
namespace ch.AlraBex.Lantaria.Data.DurationCounters
{
    using System;
    using System.Collections.Generic;

    using ProtoBuf;

    using ch.AlraBex.Lantaria.Common.Configuration.Items;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

    using ch.AlraBex.Lantaria.DurationCounters;

    [ProtoContract]
    public abstract class DurationCountersDataItem : LantariaDataItem
    {
        public abstract DataFlags Flags { get; }

        protected DurationCountersDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp)
            : base(identifier, timeStamp)
        {
        }

        /// <summary>
        /// The parameterless constructor lets the serializer create instances before it fills their
        /// members.
        /// </summary>
        protected DurationCountersDataItem()
        {
        }

        public override PackageIdentifier Package
        {
            get { return DurationCountersGlobalProvider.PackageId; }
        }

        protected override LantariaQuality GetQuality()
        {
            return this.Flags.ToLantariaQuality();
        }

        /// <summary>
        /// Returns the extension's sequence as is, which is empty for every flags value.
        /// </summary>
        protected override IEnumerable<string> GetQualityErrors()
        {
            IEnumerable<string> qualityErrors = this.Flags.ToLantariaError();

            return qualityErrors;
        }
    }
}
