/*
 * Abstract base for Xmc items that carry sampled data. It adds the sampling settings and sampling
 * rate that subclasses must provide, and otherwise passes the identifier and timestamp straight to
 * the Xmc base.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ProtoBuf;
using System;

namespace ch.AlraBex.Lantaria.Data.Xmc
{
    [ProtoContract]
    public abstract class XmcDynamicDataItem : XmcDataItem, ILantariaDynamicDataItem
    {
        #region Properties

        public abstract ISamplingSettings SamplingSettings { get; }

        public abstract PhysicalValue SamplingRate { get; }

        #endregion //Properties

        #region Construction

        protected XmcDynamicDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp)
            : base(identifier, timeStamp)
        {
        }

        protected XmcDynamicDataItem()
        {
        }

        #endregion //Construction
    }
}
