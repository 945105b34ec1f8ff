/*
 * Builds the Locate request with a Word32 section holding the seconds value as four bytes in host
 * byte order, so 10 becomes 0A 00 00 00 on a little-endian machine.
 */
using System;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.Locate
{
    internal class LocateRequestMessage : DmsMessage
    {
        public LocateRequestMessage(uint numberOfSeconds)
        {
            CommandResponseId = (ushort)CommandId.Locate;
            StatusId = 0;

            var valueBytes = BitConverter.GetBytes(numberOfSeconds);
            Sections.Add(new XnpSection(XnpWordSize.Word32, valueBytes));
        }
    }
}
