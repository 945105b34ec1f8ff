using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Dms.Xnp.UdpSysConfigService.GetIpConfiguration
{
   public class GetIpConfigurationRequestMessage : DmsMessage
   {
      public string Destination { get; }

      public GetIpConfigurationRequestMessage(string destination)
      {
         Destination = destination;
         CommandResponseId = (ushort)CommandId.GetIpConfiguration;
         StatusId = 0x0000;
         Sections.Add(new XnpSection(XnpWordSize.Word8, GetBytesFromString(destination, true)));
      }
   }
}
