using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.Mpc4g2
{
    /// <summary>Base class for data items.</summary>
    [ProtoContract]
    public abstract class Mpc4g2DataItem : LantariaDataItem
    {
        /// <summary>
        /// Flags that contain quality information for MPC4 measurement.
        /// </summary>
        public abstract Mpc4g2DataFlags Flags { get; }

        /// <summary>The data items package id.</summary>
        /// <value>The data items package id.</value>
        public override PackageIdentifier Package
        {
            get
            {
                // All items of this class report the same package id, taken from the global
                // provider.
                return GlobalProvider.PackageId;
            }
        }

        /// <summary>
        /// Creates a new, empty instance of <see cref="Mpc4g2DataItem"/>.
        /// </summary>
        /// <param name="identifier">Identifier of device that generates this data.</param>
        /// <param name="timeStamp">Time stamp of the data.</param>
        protected Mpc4g2DataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp)
            : base(identifier, timeStamp)
        {
            //no code
        }

        /// <summary>
        /// Creates a new, empty instance of <see cref="Mpc4g2DataItem"/>.
        /// </summary>
        protected Mpc4g2DataItem()
        {
            //No code.
        }

        /// <inheritdoc cref="LantariaDataItem.GetQuality"/>
        protected override LantariaQuality GetQuality()
        {
            // Quality and quality errors come only from the flags, so subclasses must keep Flags
            // consistent with the data.
            return Flags.ToLantariaQuality();
        }

        /// <inheritdoc cref="LantariaDataItem.GetQualityErrors"/>
        protected override IEnumerable<string> GetQualityErrors()
        {
            return Flags.ToLantariaError();
        }
    }
}
