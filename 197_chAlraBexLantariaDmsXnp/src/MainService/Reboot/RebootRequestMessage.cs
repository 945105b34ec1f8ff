/*
 * Builds the Reboot request with a zero status and one Word8 section whose only byte is the
 * seconds value.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.Reboot
{
    internal class RebootRequestMessage : DmsMessage
    {
        public RebootRequestMessage(byte numberOfSeconds)
        {
            CommandResponseId = (ushort)CommandId.Reboot;
            StatusId = 0;

            var valueBytes = new[] { numberOfSeconds };
            Sections.Add(new XnpSection(XnpWordSize.Word8, valueBytes));
        }
    }
}
