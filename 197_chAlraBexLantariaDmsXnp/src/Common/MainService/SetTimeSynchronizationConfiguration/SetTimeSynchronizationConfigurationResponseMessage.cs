/*
 * Wraps a received reply to command 0x6002, storing the fragment flag, status and sections
 * unchanged and setting the same command identifier that the request sends; nothing is parsed from
 * the sections.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.SetTimeSynchronizationConfiguration
{
   internal class SetTimeSynchronizationConfigurationResponseMessage : DmsMessage
   {
      public SetTimeSynchronizationConfigurationResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         HasMoreFragment = hasMoreFragment;
         StatusId = statusId;
         Sections = sectionCollection;
         CommandResponseId = 0x6002;
      }

      /// <summary>
      /// This static factory takes the constructor's parameters and returns the new reply typed as
      /// the base message.
      /// </summary>
      public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         return new SetTimeSynchronizationConfigurationResponseMessage(hasMoreFragment, statusId, sectionCollection);
      }
   }
}
