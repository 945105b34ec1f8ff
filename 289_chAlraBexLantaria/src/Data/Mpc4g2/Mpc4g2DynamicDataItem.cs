using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.Mpc4g2
{
    /// <summary>
    ///     Base class for dynamic data items.
    /// </summary>
    [ProtoContract]
    public abstract class Mpc4g2DynamicDataItem : Mpc4g2DataItem, ILantariaDynamicDataItem
    {
        /// <summary>Gets the sampling settings.</summary>
        /// <value>The sampling settings.</value>
        public abstract ISamplingSettings SamplingSettings { get; }

        /// <summary>
        /// Gets the sampling frequency.
        /// </summary>
        /// <value>The sampling frequency.</value>
        public abstract PhysicalValue? SamplingRate { get; }

        /// <summary>
        ///     Initializes a new instance of the <see cref="Mpc4g2DynamicDataItem" /> class.
        /// </summary>
        /// <param name="identifier">Device identifier that originates the data.</param>
        /// <param name="timeStamp">Date and time stamp of the data.</param>
        protected Mpc4g2DynamicDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp) 
            : base(identifier, timeStamp)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="Mpc4g2DynamicDataItem" /> class.
        /// </summary>
        protected Mpc4g2DynamicDataItem()
        {
            //No code.
        }
    }
}
