namespace ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService.GetDirectData
{
    using ch.AlraBex.Lantaria.Xnp;
    using ch.AlraBex.Lantaria.Xnp.V2;

    /// <summary>
    /// The GetDirectData message is used to read back the direct data from the given timestamp.
    /// 
    /// </summary>
    /// <remarks>
    /// Command Response Id: 0x4005
    /// <br />
    /// <u>Section 1: DataSize = 32 bit</u> (cart_32period)<br />
    /// 
    /// This section contains an array of the described data.<br />
    /// data[0]       = (UInt32) Flags: 0x0000 0000<br />
    /// data[1..n]    = (Byte)   Direct data in following format (see CacheA8 - DirectData Structure):<br />
    /// DataSequenceCounter (UInt32) + DataAvailable (UInt32) + ApplicationFlags (UInt32) + DirectDataArray
    /// (n x Float32)
    /// </remarks>
    public class GetDirectDataResponseMessage : DmsMessage
    {
        public const ushort STATUS_OK = 0x0001;

        public const ushort STATUS_NOT_AVAILABLE = 0x2001;

        public const ushort STATUS_PARTIAL_AVAILABLE = 0x2002;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetDirectDataResponseMessage" /> class.
        /// </summary>
        /// <param name="hasMoreFragment">Force Flag: if set this flag tells the recipient of the response message that it contains a
        /// fragment only and that more fragments are following. If set to true the following fields of the response
        /// message are invalid and should be ignored.</param>
        /// <param name="statusId">The status identifier.</param>
        /// <param name="sectionCollection">The section collection.</param>
        public GetDirectDataResponseMessage(
            bool hasMoreFragment,
            ushort statusId,
            XnpSectionCollection sectionCollection
        )
        {
            // When the more-fragments flag is set, the status and section fields of this fragment
            // are not meaningful, so readers should rely on the first or final fragment.
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            // The id is fixed to 0x4005 regardless of input, matching the request id so the
            // factory can pair them.
            CommandResponseId = 0x4005;
        }

        /// <summary>
        /// Create factory method for <see cref="XnpMessageFactory" />
        /// </summary>
        public static ch.AlraBex.Lantaria.Xnp.V2.XnpMessage CreateMessage(
            bool hasMoreFragment,
            ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            // Signature matches the builder delegate the XnpMessageFactory registers, so the type
            // can be created by command response code.
            return new GetDirectDataResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
