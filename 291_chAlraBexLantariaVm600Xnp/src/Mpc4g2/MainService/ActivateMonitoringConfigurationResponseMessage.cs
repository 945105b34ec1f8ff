using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   class ActivateMonitoringConfigurationResponseMessage : XnpMessage
   {
      public ActivateMonitoringConfigurationResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         HasMoreFragment = hasMoreFragment;
         StatusId = statusId;
         Sections = sectionCollection;

         CommandResponseId = 0x3102;
      }

      public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         ActivateMonitoringConfigurationResponseMessage message = new ActivateMonitoringConfigurationResponseMessage(hasMoreFragment, statusId, sectionCollection);

         return message;
      }
   }
}
