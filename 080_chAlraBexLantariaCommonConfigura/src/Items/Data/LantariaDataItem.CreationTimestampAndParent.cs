using System;
using ch.AlraBex.Lantaria.Common.Configuration.Data;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data
{
    public abstract partial class LantariaDataItem : Item
    {
        public DateTime CreationTimestamp
        {
            get { return TimeStamp; }
            set { TimeStamp = value; }
        }

        public override ILantariaDataEntityIdentifier Parent => EntityIdentifier;
    }
}
