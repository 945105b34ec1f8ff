using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    /// <summary>
    /// Response message: GetDirectDataResponseMessage
    /// Defines a GetDirectData Response XNP-Message (using XNP message data format V2.0)
    /// For usage please refer to the documentation of the XnpMessageParser.
    /// </summary>
    public class GetDirectDataResponseMessage : XnpMessage
    {
        /// <summary>
        /// Holds one response fragment; the command id must match the request id 0x4005 so
        /// fragments pair with their request.
        /// </summary>
        internal GetDirectDataResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            CommandResponseId = 0x4005;
        }

        /// <summary>
        /// Creates a XnpMessage from the message fragment.
        /// </summary>
        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            return new GetDirectDataResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
