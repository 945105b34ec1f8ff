using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    /// <summary>
    /// Get direct Data Availability response message.
    /// </summary>
    public class GetDirectDataAvailabilityResponseMessage : XnpMessage
    {
        private readonly XnpDateTime _from;
        private readonly XnpDateTime _to;
        private readonly byte _channelId;
        #region public properties

        /// <summary>
        /// Gets the time stamp from when direct data is available.
        /// </summary>
        /// <exception cref="InvalidOperationException">Thrown if no direct data record is available of has not been requested.</exception>
        public XnpDateTime From
        {
            get
            {
                // All three getters throw for every status other than Ok, including
                // OkNoDataPresent.
                if (StatusId == (ushort)GetDirectDataAvailabilityResponseStatus.Ok)
                {
                    return _from;
                }
                throw new InvalidOperationException($"To requested channels direct data are not persent. From property invalid.");
            }
        }

        /// <summary>
        /// Gets the time stamp to when direct data is available.
        /// </summary>
        /// <exception cref="InvalidOperationException">Thrown if the status of the message is not ok or not data present</exception>
        public XnpDateTime To
        {
            get
            {
                if (StatusId == (ushort)GetDirectDataAvailabilityResponseStatus.Ok)
                {
                    return _to;
                }
                throw new InvalidOperationException($"To requested channels direct data are not persent. To property invalid.");
            }
        }

        /// <summary>
        /// Gets the Channel id of the channel which direct data record is available.
        /// </summary>
        /// <exception cref="InvalidOperationException">Thrown if the status of the message is no direct data avilable</exception>
        public byte ChannelId
        {
            get
            {
                if (StatusId == (ushort)GetDirectDataAvailabilityResponseStatus.Ok)
                {
                    return _channelId;
                }
                throw new InvalidOperationException($"To requested channels direct data are not persent. From property invalid.");
            }
        }

        #endregion

        /// <summary>
        /// Instantiates the <see cref="GetDirectDataAvailabilityResponseMessage"/> instance.
        /// </summary>
        /// <param name="hasMoreFragment">True if more message fragments shall be expected for this message</param>
        /// <param name="statusId">Status ID of the message</param>
        /// <param name="sectionCollection">XNP sections of the message</param>
        public GetDirectDataAvailabilityResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            CommandResponseId = (ushort)EnumVm600MpcCommunicationId.GetDirectDataAvailability;

            // The Ok value comes from the GetDataAvailability status set while the getters use
            // this message's own status set; parsing and reading only line up if both Ok values
            // are equal.
            if (StatusId == (ushort)GetDataAvailabilityReponseStatus.Ok)
            {
                // The 8-bit section holds the channel id in its first byte.
                _channelId = Sections[XnpWordSize.Word8].Data[0];
                // Bytes 0 to 7 hold From and bytes 8 to 15 hold To, each as seconds then
                // nanoseconds, so a 32-bit section shorter than 16 bytes makes this throw.
                _from = new XnpDateTime(BitConverter.ToUInt32(Sections[XnpWordSize.Word32].Data, 0), BitConverter.ToUInt32(Sections[XnpWordSize.Word32].Data, 4));
                _to = new XnpDateTime(BitConverter.ToUInt32(Sections[XnpWordSize.Word32].Data, 8), BitConverter.ToUInt32(Sections[XnpWordSize.Word32].Data, 12));
            }
        }

        /// <summary>
        /// Creates a new XNP message for the GetDirectDataAvailability response message
        /// </summary>
        /// <param name="hasMoreFragment">True if more message fragments shall be expected for this message</param>
        /// <param name="statusId">Status ID of the message</param>
        /// <param name="sectionCollection">XNP sections of the message</param>
        /// <returns>Byte coded GetDirectDataAvailability response message in Xnp format.</returns>
        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            // Factory used by the socket layer for each received fragment.
            return new GetDirectDataAvailabilityResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
