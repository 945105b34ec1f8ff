using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Dms;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.Dms
{
    /// <summary>
    /// A data item for the device Design Measurement.
    /// </summary>
    [ProtoContract]
    public abstract class DmsDataItem : LantariaDataItem
    {
        /// <summary>
        /// Flags indicating the status of a measurement.
        /// </summary>
        public abstract DmsDataFlags Flags { get; }

        /// <inheritdoc />
        public override PackageIdentifier Package => DmsGlobalProvider.PackageId;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsDataItem"/> class.
        /// </summary>
        /// <param name="identifier">A unique identifier for this entity.</param>
        /// <param name="timeStamp">The logging UTC time stamp of the values.</param>
        protected DmsDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp)
            : base(identifier, timeStamp)
        {
        }

        /// <summary>
        /// Default deserialization constructor
        /// </summary>
        protected DmsDataItem()
        {
        }

        #endregion

        /// <inheritdoc />
        protected override LantariaQuality GetQuality()
        {
            // Quality depends only on the status flags, through the shared failure mask.
            return Flags.ToLantariaQuality();
        }

        /// <inheritdoc />
        protected override IEnumerable<string> GetQualityErrors()
        {
            // Only flags inside the failure mask produce error texts, so an Ok item gives an empty
            // list.
            return Flags.ToLantariaError();
        }
    }
}
