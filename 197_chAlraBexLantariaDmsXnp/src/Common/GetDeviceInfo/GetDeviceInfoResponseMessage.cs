using System;
using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Common.GetDeviceInfo
{
    public class GetDeviceInfoResponseMessage : DmsMessage
    {
        public const ushort CommandResponseCode = (ushort)CommandId.GetDeviceInfo;

        public DmsDeviceInfo DeviceInfo { get; }

        public GetDeviceInfoResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            CommandResponseId = CommandResponseCode;

            if (StatusId == STATUSID_SUCCESS && Sections.Contains(XnpWordSize.Word32))
            {
                byte[] data = Sections[XnpWordSize.Word32].Data;
                if (data.Length >= 2 * sizeof(uint))
                {
                    DeviceInfo = new DmsDeviceInfo(BitConverter.ToUInt32(data, 0), BitConverter.ToUInt32(data, sizeof(uint)));
                }
            }
        }

        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            return new GetDeviceInfoResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
