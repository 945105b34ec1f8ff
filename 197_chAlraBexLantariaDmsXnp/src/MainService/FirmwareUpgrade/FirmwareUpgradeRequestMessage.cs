/*
 * Builds the request for command 0x5002, passing the firmware bytes unchanged as one 8-bit-word
 * section with status zero.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.FirmwareUpgrade
{
   internal class FirmwareUpgradeRequestMessage : DmsMessage
   {
      public FirmwareUpgradeRequestMessage(byte[] firmware)
      {
         CommandResponseId = 0x5002;
         StatusId = 0x0000;

         Sections.Add(new XnpSection(XnpWordSize.Word8, firmware));
      }
   }
}
