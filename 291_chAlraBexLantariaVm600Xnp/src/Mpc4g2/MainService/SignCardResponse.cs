/*
 * Holds the device's answer to a sign-card request, keeping flags, status and sections without
 * decoding any payload. CreateMessage wraps the constructor as a factory that returns the base
 * message type.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    internal class SignCardResponse : XnpMessage
    {
        public SignCardResponse(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            CommandResponseId = ( ushort )CommandId.SignCard;
        }

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new SignCardResponse(hasMoreFragment, statusId, sectionCollection);
		}
    }
}
