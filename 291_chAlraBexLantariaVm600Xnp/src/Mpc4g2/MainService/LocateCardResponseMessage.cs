/*
 * Holds one decoded locate-card reply, keeping the fragment flag, status and sections exactly as
 * passed in and tagging it with command 0x5004, the same ID as the request.
 */
using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   class LocateCardResponseMessage : XnpMessage
   {
      public LocateCardResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         HasMoreFragment = hasMoreFragment;
         StatusId = statusId;
         Sections = sectionCollection;

         CommandResponseId = 0x5004;
      }

      /// <summary>
      /// Static factory with the constructor's parameters, returning the new instance as its
      /// XnpMessage base.
      /// </summary>
      public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         LocateCardResponseMessage message = new LocateCardResponseMessage(hasMoreFragment, statusId, sectionCollection);

         return message;
      }
   }
}
