/*
 * Wraps a received reply to command 0x9002, keeping the fragment flag, status and sections as
 * given without parsing any section content.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.ActivateDsi
{
   internal class ActivateDsiResponseMessage : DmsMessage
   {
      public ActivateDsiResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         HasMoreFragment = hasMoreFragment;
         StatusId = statusId;
         Sections = sectionCollection;

         CommandResponseId = 0x9002;
      }

      /// <summary>
      /// This static factory takes the constructor's parameters and returns the new reply typed as
      /// the base message.
      /// </summary>
      public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         return new ActivateDsiResponseMessage(hasMoreFragment, statusId, sectionCollection);
      }
   }
}
