using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Generic;
using ch.AlraBex.Lantaria.Generic.Properties;

namespace ch.AlraBex.Lantaria.Data.Generic
{
    /// <summary>
    /// Base class representing values with the generic package
    /// </summary>
    public abstract class GenericDataItem : LantariaDataItem
    {
        #region Lantaria Members and Constants

        /// <summary>
        /// Gets the flags.
        /// </summary>
        public GenericDataFlags DataFlags { get; }

        /// <summary>
        /// Gets the package identifier.
        /// </summary>
        public override PackageIdentifier Package => GenericPackageGlobalProvider.PackageId;
        #endregion

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericDataItem"/> class.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="timeStamp">The time stamp.</param>
        /// <param name="dataFlags">The flags.</param>
        protected GenericDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, GenericDataFlags dataFlags) : base(identifier, timeStamp)
        {
            // The flags are fixed at construction; quality and error texts are always derived from
            // them, never stored on their own.
            DataFlags = dataFlags;
        }
        #endregion

        #region Overrides of LantariaDataItem

        /// <inheritdoc />
        protected override LantariaQuality GetQuality()
        {
            // Throws for a flag value that ToLantariaQuality does not map.
            return DataFlags.ToLantariaQuality();
        }

        /// <inheritdoc />
        protected override IEnumerable<string> GetQualityErrors()
        {
            // Empty for None and Good, otherwise one localized message.
            return DataFlags.ToLantariaError();
        }
        #endregion
    }
}
