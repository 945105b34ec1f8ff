/*
 * Builds the GetPacketDescription request: a zero status and a single Word8 section holding the
 * class id cast to one byte.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetPacketDescription
{
    internal class GetPacketDescriptionRequestMessage : DmsMessage
    {
        public GetPacketDescriptionRequestMessage(ch.AlraBex.Lantaria.Xnp.V2.DataClassId classId)
        {
            CommandResponseId = (ushort)CommandId.GetPacketDescription;
            StatusId = 0;

            Sections.Add(new XnpSection(XnpWordSize.Word8, new byte[] { (byte)classId }));
        }
    }
}
