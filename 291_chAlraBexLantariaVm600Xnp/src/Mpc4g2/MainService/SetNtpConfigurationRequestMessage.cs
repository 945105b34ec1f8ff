/*
 * Builds the NTP request, command 0x6002, whose only section is the configuration's XML text
 * turned into bytes by the base class's GetBytesFromString.
 */
using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    class SetNtpConfigurationRequestMessage : XnpMessage
    {
      public SetNtpConfigurationRequestMessage(NtpConfiguration configuration)
       {
         CommandResponseId = 0x6002;
         StatusId = 0;
         Sections.Add(new XnpSection(XnpWordSize.Word8, GetBytesFromString(configuration.ToXmlString())));
       }
    }
}
