using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    class ClearProtectionConfigurationRequestMessage : XnpMessage
    {
        public ClearProtectionConfigurationRequestMessage()
        {
            CommandResponseId = (ushort)CommandId.ClearProtectionConfiguration;
            StatusId = 0;
        }
    }

    class ClearProtectionConfigurationResponseMessage : XnpMessage
    {
        public ClearProtectionConfigurationResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            CommandResponseId = (ushort)CommandId.ClearProtectionConfiguration;
        }

        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            return new ClearProtectionConfigurationResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
