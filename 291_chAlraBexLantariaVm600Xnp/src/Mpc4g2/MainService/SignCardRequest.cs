/*
 * Packs the sign-card parameters into a single fixed 144-byte block sent as one 8-bit-word
 * section. The fields follow in a fixed order: timestamp seconds, timestamp nanoseconds,
 * configuration id, a 4-byte CRC, then string fields of 16, 16, 32 and 64 bytes.
 */
using System;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    internal class SignCardRequest : XnpMessage
    {
        public SignCardRequest(XnpDateTime signatureTimeStamp, int configurationId, byte[] protectionFunctionCrc, string mpc4SerialNumber, string ioc4SerialNumber, string operatorName, string operatorPcId)
        {
            CommandResponseId = ( ushort )CommandId.SignCard;
            StatusId = 0;
            // The sizes add up as 4+4+4+4+16+16+32+64 = 144, so the last string field ends exactly
            // at the buffer's end.
            var signCardData = new byte[144];
            int index = 0;

            // BitConverter writes in the host's byte order. Each numeric field advances the index
            // by four bytes.
            BitConverter.GetBytes(signatureTimeStamp.SecondsSince1970).CopyTo(signCardData, index);
            index += sizeof( uint );

            BitConverter.GetBytes( signatureTimeStamp.NanoSeconds ).CopyTo( signCardData, index );
            index += sizeof( uint );

            BitConverter.GetBytes( configurationId ).CopyTo( signCardData, index );
            index += sizeof( uint );

            // Four bytes are reserved for the CRC whatever the array's length. A shorter array
            // leaves the rest of the slot as zeros.
            protectionFunctionCrc.CopyTo( signCardData, index );
            index += sizeof( uint );

            int fieldLenght = 16;
            // Each string is converted to exactly fieldLenght bytes, so the index can advance by
            // that fixed width.
            GetBytesFromString( mpc4SerialNumber, true, fieldLenght ).CopyTo( signCardData, index );
            index += fieldLenght;

            fieldLenght = 16;
            GetBytesFromString( ioc4SerialNumber, true, fieldLenght ).CopyTo( signCardData, index );
            index += fieldLenght;

            fieldLenght = 32;
            GetBytesFromString( operatorName, true, fieldLenght ).CopyTo( signCardData, index );
            index += fieldLenght;

            fieldLenght = 64;
            // No index advance follows, because this field fills the buffer to its end at offset
            // 144.
            GetBytesFromString( operatorPcId, true, fieldLenght ).CopyTo( signCardData, index );

            Sections.Add(new XnpSection(XnpWordSize.Word8, signCardData));
        }
    }
}
