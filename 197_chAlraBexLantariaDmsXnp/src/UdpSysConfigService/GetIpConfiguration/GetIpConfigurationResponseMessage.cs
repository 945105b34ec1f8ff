using System;

using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Dms.Xnp.UdpSysConfigService.GetIpConfiguration
{
   public class GetIpConfigurationResponseMessage : DmsMessage
   {
      public const ushort STATUS_OK = 0x0001;

      public const ushort CommandResponseCode = (ushort)CommandId.GetIpConfiguration;

      public XnpDeviceIpConfiguration IpConfiguration { get; }

      protected GetIpConfigurationResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection, ushort commandResponseId)
      {
         HasMoreFragment = hasMoreFragment;
         StatusId = statusId;
         Sections = sectionCollection;
         CommandResponseId = commandResponseId;

         if (StatusId == STATUS_OK && Sections.Contains(XnpWordSize.Word8))
         {
            string text = GetStringFromBytes(Sections[XnpWordSize.Word8].Data, true).Replace(Convert.ToChar(0).ToString(), "");
            if (XnpDeviceIpConfiguration.TryParse(text, out XnpDeviceIpConfiguration configuration))
            {
               IpConfiguration = configuration;
            }
         }
      }

      public GetIpConfigurationResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
         : this(hasMoreFragment, statusId, sectionCollection, CommandResponseCode)
      {
      }

      public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         return new GetIpConfigurationResponseMessage(hasMoreFragment, statusId, sectionCollection);
      }
   }
}
