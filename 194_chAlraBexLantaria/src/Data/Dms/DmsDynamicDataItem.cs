/*
 * Abstract base for dynamic DMS data items: it adds abstract sampling settings and a sampling rate
 * on top of DmsDataItem, and leaves both to derived items.
 */
namespace ch.AlraBex.Lantaria.Data.Dms
{
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
    using ch.AlraBex.Lantaria.Configuration.Dms;
    using ProtoBuf;
    using System;

    /// <summary>
    /// Implementation of the <see cref="ILantariaDynamicDataItem" />
    /// interface using <see cref="DmsDataItem" />.
    /// </summary>
    [ProtoContract]
    public abstract class DmsDynamicDataItem : DmsDataItem, ILantariaDynamicDataItem
    {
        /// <summary>
        /// Passes the identifier and timestamp unchanged to DmsDataItem; derived constructors such
        /// as the filtered orbit one chain here and then set their own fields.
        /// </summary>
        protected DmsDynamicDataItem(ILantariaDataEntityIdentifier identifier,
            DateTime timeStamp)
            : base(identifier, timeStamp)
        {
        }

        #region Public properties

        //
        // ILantariaDynamicDataItem
        //
        public abstract ISamplingSettings SamplingSettings { get; }
        /// <summary>
        /// May be null; the filtered orbit item returns null without a measurement or outside
        /// fixed-frequency mode, otherwise the rate in hertz.
        /// </summary>
        public abstract PhysicalValue SamplingRate { get; }
        #endregion

        #region ProtoBuf
        // parameterless constructor for serializer
        protected DmsDynamicDataItem()
        {
        }

        #endregion ProtoBuf
    }
}
