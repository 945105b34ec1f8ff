using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    /// <summary>
    /// Get Data response message
    /// </summary>
    public class GetDataResponseMessage : XnpMessage
    {
        /// <summary>
        /// Command id is set here so every fragment matches the GetData request.
        /// </summary>
        internal GetDataResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            CommandResponseId = (ushort)EnumVm600MpcCommunicationId.GetData;
        }

        /// <summary>
        /// Creates a new XNP message for the GetData response message
        /// </summary>
        /// <param name="hasMoreFragment">True if more message fragments shall be expected for this message</param>
        /// <param name="statusId">Status ID of the message</param>
        /// <param name="sectionCollection">XNP sections of the message</param>
        /// <returns>Byte coded GetData response message in Xnp format.</returns>
        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            // Factory used by the socket layer for each GetData fragment.
            return new GetDataResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
