/*
 * Defines the request that sends an NtpConfiguration and the response to it. The request
 * serializes the configuration to an XML string, converts it to bytes and adds it as the data
 * section. The response only records the status, sections and fragment flag, without decoding any
 * content.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.SetNtpConfiguration
{
    internal class SetNtpConfigurationRequestMessage : DmsMessage
    {
        public SetNtpConfigurationRequestMessage(NtpConfiguration configuration)
        {
            CommandResponseId = COMMAND_ID_SET_NTP_CONFIGURATION;
            StatusId = global::ch.AlraBex.Lantaria.Xnp.V2.XnpGlobalStatus.REQUEST;
            // The configuration must not be null, since ToXmlString is called on it directly.
            Sections.Add(new XnpSection(SECTION_ID_DATA_DMS, GetBytesFromString(configuration.ToXmlString())));
        }
    }

    internal class SetNtpConfigurationResponseMessage : DmsMessage
    {
        public SetNtpConfigurationResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            CommandResponseId = COMMAND_ID_SET_NTP_CONFIGURATION;
        }
        
        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            return new SetNtpConfigurationResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
