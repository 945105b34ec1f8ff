using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Dms.Xnp.UdpSysConfigService.SetIpConfiguration
{
   public class SetIpConfigurationResponseMessage : DmsMessage
   {
      public const ushort STATUS_OK = 0x0001;

      public const ushort CommandResponseCode = (ushort)CommandId.SetIpConfiguration;

      public SetIpConfigurationResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         HasMoreFragment = hasMoreFragment;
         StatusId = statusId;
         Sections = sectionCollection;
         CommandResponseId = CommandResponseCode;
      }

      public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         return new SetIpConfigurationResponseMessage(hasMoreFragment, statusId, sectionCollection);
      }
   }
}
