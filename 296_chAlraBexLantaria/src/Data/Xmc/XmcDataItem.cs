/*
 * Base class for Xmc data items. Every item reports the Xmc package identifier, and both its
 * quality and its quality error texts are derived from the Flags that each subclass supplies,
 * through the flag extension methods.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.Xmc
{
    [ProtoContract]
    public abstract class XmcDataItem : LantariaDataItem
    {
        #region Properties

        public abstract XmcDataFlags Flags { get; }

        public override PackageIdentifier Package
        {
            get { return XmcGlobalProvider.PackageId; }
        }

        #endregion //Properties

        #region Construction

        protected XmcDataItem(ILantariaDataEntityIdentifier identifier, System.DateTime timeStamp)
            : base(identifier, timeStamp)
        {
        }

        protected XmcDataItem()
        {
        }

        #endregion //Construction

        #region Methods

        #region LantariaDataItem

        /// <summary>
        /// Rates the flags with the full masks; subclasses may override this, as the Cartesian pair
        /// item does for shaft centerline data.
        /// </summary>
        protected override LantariaQuality GetQuality()
        {
            return Flags.ToLantariaQuality();
        }

        protected override IEnumerable<string> GetQualityErrors()
        {
            return Flags.ToLantariaError();
        }

        #endregion //LantariaDataItem

        #endregion //Methods
    }
}
