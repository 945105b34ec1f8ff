/*
 * Models the NTP configuration query, with command code 0x0005, which carries no payload. The
 * incoming constructor only checks that the received status is 0x00 and throws XnpException
 * otherwise; it keeps the sections it receives but never parses them. The outgoing constructor
 * sets the code and status and adds no section.
 */
using ch.AlraBex.Lantaria.Xnp.V1;
using ch.AlraBex.Lantaria.Xnp;
using XnpErrorCode = ch.AlraBex.Lantaria.Xnp.XnpErrorCode;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V1
{
    public class GetNtpConfigurationRequestXmc16Message : Xmc16Message
    {
        private GetNtpConfigurationRequestXmc16Message(byte statusId, XnpSectionCollection sectionCollection)
        {
            Sections = sectionCollection;

            CommandResponseId = 0x0005;

            StatusId = 0x00;

            if (StatusId != statusId)
            {
                throw new XnpException(XnpErrorCode.StatusIdNotAllowedForCommand, "The specified StatusId (" + statusId + ") is not valid", this);
            }
        }

        public GetNtpConfigurationRequestXmc16Message()
        {
            CommandResponseId = 0x0005;

            StatusId = 0x00;
        }
        public static new ch.AlraBex.Lantaria.Xnp.V1.XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new GetNtpConfigurationRequestXmc16Message(statusId, sectionCollection);
        }
    }
}
