/*
 * Parses one GetMonitoringConfiguration response fragment. Only on the three success statuses does
 * it read the Word32 section, which holds a CRC and the text-part length, and keep the raw Word8
 * bytes as Data. On other statuses Data stays null and both numbers stay 0.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    /// <summary>
    /// Response message: GetMonitoringConfigurationResponseMessage
    /// Defines a GetMonitoringConfiguration Response XNP-Message (using XNP message data format V2.0)
    /// </summary>
    internal class GetMonitoringConfigurationResponseMessage : XnpMessage
    {
        public GetMonitoringConfigurationResponseMessage(bool hasMoreFragment, ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            CommandResponseId = 0x3100;

            if (StatusId == (ushort)XnpStatusCode.CommandSuccesfullyExecuted ||
                StatusId == (ushort)XnpStatusCode.CommandSuccessfulNotRunning || StatusId ==
                (ushort)XnpStatusCode.CommandSuccessfulActivationPending)
            {
                if (Sections.Contains(XnpWordSize.Word32))
                {
                    var data = Sections[XnpWordSize.Word32].Data;
                    CymeDorConfigurationIndex = 0;
                    // The Word32 section is used only when it is exactly 8 bytes: the CRC comes
                    // from bytes 0-3 and the text length from bytes 4-7. Any other size leaves the
                    // index at 0 and the CRC unset.
                    if (data.Length == 2 * sizeof(uint))
                    {
                        var offset = 0;
                        DeviceConfigurationCrc = BitConverter.ToUInt32(data, offset);
                        offset += sizeof(uint);
                        CymeDorConfigurationIndex = (int)BitConverter.ToUInt32(data, offset);
                    }
                }

                if (Sections.Contains(XnpWordSize.Word8))
                {
                    // Without a Word8 section, Data remains null even on a success status.
                    Data = Sections[XnpWordSize.Word8].Data;
                }
            }
        }

        public byte[] Data { get; }

        public uint DeviceConfigurationCrc { get; }

        public int CymeDorConfigurationIndex { get; }

        /// <summary>
        /// Creates a XnpMessage from the message fragment.
        /// </summary>
        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            return new GetMonitoringConfigurationResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
