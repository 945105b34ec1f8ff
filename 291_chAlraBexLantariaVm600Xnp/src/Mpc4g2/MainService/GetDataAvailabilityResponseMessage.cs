using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    /// <summary>
    /// Get Data Availability response message
    /// </summary>
    public class GetDataAvailabilityResponseMessage : XnpMessage
    {
        /// <summary>
        /// Filled only by the constructor under the Ok status; otherwise the channel stays 0 and
        /// the list empty.
        /// </summary>
        private readonly byte _channelId;
        private readonly List<XnpDateTime> _dataAvailability = [];
        #region Public Properties
        /// <summary>
        /// Gets list of time stamps when the data have been recorded
        /// </summary>
        /// <exception cref="InvalidOperationException">Thrown if the status of the message is not ok or not data present</exception>
        public IEnumerable<XnpDateTime> DataAvailability
        {
            get
            {
                // NoDataPresent is allowed too, and then returns an empty list and channel 0,
                // because nothing is parsed for it.
                if (StatusId == (ushort)GetDataAvailabilityReponseStatus.Ok || StatusId == (ushort)GetDataAvailabilityReponseStatus.NoDataPresent)
                {
                    return _dataAvailability;
                }
                throw new InvalidOperationException(nameof(DataAvailability));
            }
        }

        /// <summary>
        /// Gets the Channel id which has been checked to know the availability
        /// </summary>
        /// <exception cref="InvalidOperationException">Thrown if the status of the message is not ok or not data present</exception>
        public byte ChannelId
        {
            get
            {
                if (StatusId == (ushort)GetDataAvailabilityReponseStatus.Ok || StatusId == (ushort)GetDataAvailabilityReponseStatus.NoDataPresent)
                {
                    return _channelId;
                }
                throw new InvalidOperationException(nameof(ChannelId));
            }
        }
        #endregion

        internal GetDataAvailabilityResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            CommandResponseId = (ushort)EnumVm600MpcCommunicationId.GetDataAvailability;

            // Under Ok the 8-bit section must hold the channel id and the 32-bit section a count
            // followed by pairs; a short section makes the constructor throw.
            if (StatusId == (ushort)GetDataAvailabilityReponseStatus.Ok)
            {
                _channelId = Sections[XnpWordSize.Word8].Data[0];
                // The first 32-bit word is the number of timestamps, and the pairs follow it.
                uint numberOfDates = BitConverter.ToUInt32(Sections[XnpWordSize.Word32].Data, 0);
                int channelDataIndex = XnpWord.Xnp600WDataTypeByteCount;

                // Each timestamp is a seconds word and a nanoseconds word; with a count of 2 the
                // pairs start at byte offsets 4 and 12, using the word size.
                for (uint i = 0; i < numberOfDates; i++)
                {
                    _dataAvailability.Add(new XnpDateTime(BitConverter.ToUInt32(Sections[XnpWordSize.Word32].Data, channelDataIndex), BitConverter.ToUInt32(Sections[XnpWordSize.Word32].Data, channelDataIndex + XnpWord.Xnp600WDataTypeByteCount)));
                    channelDataIndex = channelDataIndex + 2 * XnpWord.Xnp600WDataTypeByteCount;
                }
            }
        }

        /// <summary>
        /// Creates a new XNP message for the GetDataAvailability response message
        /// </summary>
        /// <param name="hasMoreFragment">True if more message fragments shall be expected for this message</param>
        /// <param name="statusId">Status ID of the message</param>
        /// <param name="sectionCollection">XNP sections of the message</param>
        /// <returns>Byte coded GetDataAvailability response message in Xnp format.</returns>
        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            // Factory used by the socket layer to build each received fragment.
            return new GetDataAvailabilityResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
