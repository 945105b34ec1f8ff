/*
 * Wraps a received reply to command 0x3003, keeping the fragment flag, status and sections as
 * given and tagging it with the identifier that the request uses.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.ActivateConfiguration
{
   internal class ActivateConfigurationResponseMessage : DmsMessage
   {
      public ActivateConfigurationResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         HasMoreFragment = hasMoreFragment;
         StatusId = statusId;
         Sections = sectionCollection;

         CommandResponseId = 0x3003;
      }

      /// <summary>
      /// This static factory takes the constructor's parameters and returns the new reply typed as
      /// the base message.
      /// </summary>
      public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         return new ActivateConfigurationResponseMessage(hasMoreFragment, statusId, sectionCollection);
      }
   }
}
