/*
 * Builds the request for command 0x5003, passing the firmware bytes unchanged as one 8-bit-word
 * section; only the command identifier differs from the 0x5002 request.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.FirmwareUpgradeWithoutReboot
{
   internal class FirmwareUpgradeWithoutRebootRequestMessage : DmsMessage
   {
      public FirmwareUpgradeWithoutRebootRequestMessage(byte[] firmware)
      {
         CommandResponseId = 0x5003;
         StatusId = 0x0000;

         Sections.Add(new XnpSection(XnpWordSize.Word8, firmware));
      }
   }
}
