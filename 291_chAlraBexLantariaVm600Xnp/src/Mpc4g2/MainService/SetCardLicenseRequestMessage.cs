/*
 * Builds the license request, command 0x6007, passing the license bytes unchanged as one 8-bit
 * section.
 */
using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   class SetCardLicenseRequestMessage : XnpMessage
   {
      public SetCardLicenseRequestMessage(byte[] license)
      {
         CommandResponseId = 0x6007;
         StatusId = 0;

         Sections.Add(new XnpSection(XnpWordSize.Word8, license));
      }
   }
}
