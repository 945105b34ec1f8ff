/*
 * Builds the SetConfiguration request with two sections: the configuration text as Word8 bytes,
 * and a Word32 section holding a CRC-32 of the text.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using System.Security.Cryptography;
using Crc32 = Force.Crc32.Crc32Algorithm;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.SetConfiguration
{
    internal class SetConfigurationRequestMessage : DmsMessage
    {
        public SetConfigurationRequestMessage(string configuration)
        {
            CommandResponseId = (ushort)CommandId.SetConfiguration;
            StatusId = 0;
            Sections.Add(new XnpSection(XnpWordSize.Word8, XnpMessage.GetBytesFromString(configuration, true)));

            using (var crc32 = new Crc32())
            {
                // The checksum is taken over the bytes produced with the flag false, not over the
                // Word8 payload built with true, so the two differ by whatever that flag adds.
                var crc32Bytes = crc32.ComputeHash(XnpMessage.GetBytesFromString(configuration, false));
                Sections.Add(new XnpSection(XnpWordSize.Word32, crc32Bytes));
            }
        }
    }
}
