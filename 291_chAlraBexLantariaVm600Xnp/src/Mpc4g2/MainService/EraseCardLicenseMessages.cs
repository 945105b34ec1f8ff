using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   class EraseCardLicenseRequestMessage : XnpMessage
   {
      public EraseCardLicenseRequestMessage()
      {
         CommandResponseId = 0x6009;
         StatusId = 0;
      }
   }

   class EraseCardLicenseResponseMessage : XnpMessage
   {
      public EraseCardLicenseResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         HasMoreFragment = hasMoreFragment;
         StatusId = statusId;
         Sections = sectionCollection;

         CommandResponseId = 0x6009;
      }

      public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         return new EraseCardLicenseResponseMessage(hasMoreFragment, statusId, sectionCollection);
      }
   }
}
