using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Data.Hydro
{
    /// <summary>
    /// Represents the base class for all hydro data item.
    /// </summary>
    [ProtoContract]
    public abstract class HydroDataItem : LantariaDataItem, IHydroDataItem
    {
        #region Fields

        /// <summary>
        /// The flag of the data item
        /// </summary>
        [ProtoMember(1)]
        readonly DataFlags _flags;

        #endregion

        #region Properties

        /// <summary>
        /// In override, gets the <see cref="HydroDataType"/> of the data item.
        /// </summary>
        /// <value>
        /// The <see cref="HydroDataType"/>.
        /// </value>
        public abstract HydroDataType HydroDataType { get; }

        /// <summary>
        /// Gets the package identifier for the data item.
        /// </summary>
        /// <value>
        /// A <see cref="PackageIdentifier"/>.
        /// </value>
        public override PackageIdentifier Package
        {
            // Every hydro item reports the same package, whatever its concrete type.
            get { return HydroGlobalProvider.PackageId; }
        }

        /// <summary>
        /// Gets a value indicating whether the speed is available.
        /// </summary>
        /// <value>
        /// Always false.
        /// </value>
        public override bool IsSpeedAvailable
        {
            // The base hydro item carries no speed; subclasses that store one override this and
            // Speed together.
            get { return false; }
        }

        /// <summary>
        /// Gets the speed value.
        /// </summary>
        /// <value>
        /// The speed value.
        /// </value>
        public override float Speed
        {
            // Zero here only means no speed; check IsSpeedAvailable before using it.
            get { return 0; }
        }

        /// <summary>
        /// Gets the <see cref="DataFlags"/> of the data item.
        /// </summary>
        /// <value>
        /// The <see cref="DataFlags"/>.
        /// </value>
        public virtual DataFlags Flags
        {
            // Virtual so a subclass can derive flags differently; quality and error texts are both
            // computed from this property, not from the field.
            get { return _flags; }
        }

        /// <summary>
        /// Gets the size (in bytes) of the payload.
        /// </summary>
        /// <value>
        /// The number of bytes.
        /// </value>
        public override long DataSize
        {
            // Four bytes counted for the flags; subclasses add their own payload to this base
            // figure.
            get { return sizeof(int); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HydroDataItem"/> class.
        /// </summary>
        /// <param name="identifier">
        /// The <see cref="ILantariaDataEntityIdentifier"/> associated with the data item.
        /// </param>
        /// <param name="timeStamp">
        /// The timestamp associated with the data item.
        /// </param>
        /// <param name="flags">
        /// The <see cref="DataFlags"/> qualifying the integrity of the data item.
        /// </param>
        protected HydroDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, DataFlags flags)
            : base(identifier, timeStamp)
        {
            // Flags are fixed at construction; the field is readonly and is set only here or by
            // the serializer.
            _flags = flags;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HydroDataItem"/> class.
        /// </summary>
        protected HydroDataItem()
        { }

        #endregion

        /// <summary>
        /// Returns the quality mapped on the Lantaria GDI for this data item.
        /// </summary>
        protected override LantariaQuality GetQuality()
        {
            // Quality is derived anew on every call from Flags and is not cached.
            return Flags.ToLantariaQuality();
        }

        /// <summary>
        /// Returns the errors in case of bad quality of the data item (if any).
        /// </summary>
        protected override IEnumerable<String> GetQualityErrors()
        {
            // Empty when no bad flag is set, so Uncertain items report no errors.
            return Flags.ToLantariaError();
        }
    }
}
