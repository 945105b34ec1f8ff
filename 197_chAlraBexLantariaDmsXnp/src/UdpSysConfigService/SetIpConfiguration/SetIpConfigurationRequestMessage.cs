using System;

using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Dms.Xnp.UdpSysConfigService.SetIpConfiguration
{
   public class SetIpConfigurationRequestMessage : DmsMessage
   {
      public string Destination { get; }

      public XnpDeviceIpConfiguration Configuration { get; }

      public SetIpConfigurationRequestMessage(string destination, XnpDeviceIpConfiguration configuration)
      {
         Destination = destination;
         Configuration = configuration;
         CommandResponseId = (ushort)CommandId.SetIpConfiguration;
         StatusId = 0x0000;
         Sections.Add(new XnpSection(XnpWordSize.Word8, GetBytesFromString(configuration.ToXmlString(Environment.MachineName, destination), true)));
      }
   }
}
