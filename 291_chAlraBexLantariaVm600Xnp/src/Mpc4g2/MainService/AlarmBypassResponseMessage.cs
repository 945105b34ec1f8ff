using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   class AlarmBypassResponseMessage : XnpMessage
   {
      public AlarmBypassResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         HasMoreFragment = hasMoreFragment;
         StatusId = statusId;
         Sections = sectionCollection;

         CommandResponseId = 0x6001;
      }

      public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         AlarmBypassResponseMessage message = new AlarmBypassResponseMessage(hasMoreFragment, statusId, sectionCollection);

         return message;
      }
   }
}
