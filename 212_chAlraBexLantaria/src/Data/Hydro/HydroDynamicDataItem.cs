using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ProtoBuf;
using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.Data.Hydro
{
    /// <summary>
    /// Represents a data item for hydro dynamic measurements
    /// </summary>
    [ProtoContract]
    public abstract class HydroDynamicDataItem : HydroDataItem, ILantariaDynamicDataItem
    {
        #region Fields

        /// <summary>
        /// The <see cref="HydroSamplingSettings"/>.
        /// </summary>
        [ProtoMember(1)]
        private readonly HydroSamplingSettings m_samplingSettings;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the <see cref="HydroSamplingSettings"/>.
        /// </summary>
        /// <value>
        /// A <see cref="HydroSamplingSettings"/>.
        /// </value>
        public HydroSamplingSettings SamplingSettings
        {
            get
            {
                return m_samplingSettings;
            }
        }

        /// <summary>
        /// Explicit interface implementation that exposes the same stored settings through the
        /// general interface type.
        /// </summary>
        ISamplingSettings ILantariaDynamicDataItem.SamplingSettings
        {
            get { return m_samplingSettings; }
        }

        /// <summary>
        /// Gets the size (in bytes) of the payload.
        /// </summary>
        /// <value>
        /// The number of bytes.
        /// </value>
        public override long DataSize
        {
            // One byte as a presence marker, plus 8 bytes when settings exist. With settings and
            // the 4 flag bytes this gives 1 + 8 + 4 = 13; without them it gives 1 + 4 = 5.
            get { return (m_samplingSettings != null ?
                sizeof(byte) + 8 : sizeof(byte)) + base.DataSize; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HydroDynamicDataItem"/> class.
        /// </summary>
        /// <param name="identifier">
        /// The <see cref="ILantariaDataEntityIdentifier"/> associated with the data item.
        /// </param>
        /// <param name="timeStamp">
        /// The timestamp associated with the data item.
        /// </param>
        /// <param name="dataFlags">
        /// The <see cref="DataFlags"/> qualifying the integrity of the data item.
        /// </param>
        /// <param name="samplingSettings">
        /// The <see cref="HydroSamplingSettings"/> applied for the measurement. Null if <see cref="DataFlags"/> is different from None.
        /// </param>
        protected HydroDynamicDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, DataFlags dataFlags, HydroSamplingSettings samplingSettings)
            : base(identifier, timeStamp, dataFlags)
        {
            // Null is accepted; DataSize handles it, but members that read SamplingSettings.Mode
            // will throw on a null value.
            m_samplingSettings = samplingSettings;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HydroDynamicDataItem"/> class.
        /// </summary>
        protected HydroDynamicDataItem()
        {

        }

        #endregion

    }
}
