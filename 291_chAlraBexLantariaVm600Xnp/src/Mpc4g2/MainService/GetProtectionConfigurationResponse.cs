/*
 * Decodes one fragment of the device's answer to a protection configuration request. Sections are
 * read only when the status is success. The 32-bit-word section yields a CRC and the header length
 * index, and the 8-bit-word section yields the raw payload. CreateMessage wraps the constructor in
 * a factory with the same parameters that returns the base message type.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    internal class GetProtectionConfigurationResponse : XnpMessage
    {
        /// <summary>
        /// Stays null when the status is not success or the 8-bit-word section is absent.
        /// </summary>
        public byte[] Data { get; }

        public uint DeviceConfigurationCrc { get; }

        /// <summary>
        /// Counts the leading payload bytes that form the text header. It stays zero unless an
        /// 8-byte 32-bit-word section is present.
        /// </summary>
        public int CymeDorConfigurationIndex { get; }

        public GetProtectionConfigurationResponse(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            CommandResponseId = ( ushort )CommandId.GetProtectionConfiguration;
            if ( StatusId == ( ushort )XnpSuccessStatus.SUCCESS )
            {
                if ( Sections.Contains( XnpWordSize.Word32 ) )
                {
                    var deviceConfigurationInformationSection = Sections[ XnpWordSize.Word32 ].Data;
                    // Default value is zero
                    CymeDorConfigurationIndex = 0;
                    // Only an 8-byte section is decoded: bytes 0 to 3 give the CRC and bytes 4 to
                    // 7 give the index. Any other length leaves both at zero. BitConverter reads
                    // in the host's byte order.
                    if ( deviceConfigurationInformationSection.Length == 8 ) 
                    {
                        var dataIndex = 0;

                        DeviceConfigurationCrc =  BitConverter.ToUInt32( deviceConfigurationInformationSection, dataIndex );
                        dataIndex += sizeof( UInt32 );

                        CymeDorConfigurationIndex = (int)BitConverter.ToUInt32( deviceConfigurationInformationSection, dataIndex );
                    }
                }

                if ( Sections.Contains( XnpWordSize.Word8 ) )
                {
                    Data = Sections[ XnpWordSize.Word8 ].Data;
                }
            }
        }

        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            return new GetProtectionConfigurationResponse(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
