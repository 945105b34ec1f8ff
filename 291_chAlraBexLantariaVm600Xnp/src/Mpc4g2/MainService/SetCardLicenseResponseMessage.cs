/*
 * Holds the decoded license reply, keeping the fragment flag, status and sections as received and
 * tagging it with command 0x6007 to match the request.
 */
using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;


namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   class SetCardLicenseResponseMessage : XnpMessage
   {
      public SetCardLicenseResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         HasMoreFragment = hasMoreFragment;
         StatusId = statusId;
         Sections = sectionCollection;

         CommandResponseId = 0x6007;
      }

      /// <summary>
      /// Factory with the constructor's parameters, returning the instance as its XnpMessage base.
      /// </summary>
      public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         SetCardLicenseResponseMessage message = new SetCardLicenseResponseMessage(hasMoreFragment, statusId, sectionCollection);
         
         return message;
      }
   }
}
