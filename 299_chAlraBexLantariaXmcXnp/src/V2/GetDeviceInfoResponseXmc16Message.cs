/*
 * Parses the device's get-device-info reply. The constructor keeps the fragment flag, status and
 * sections and sets the response command code. On an Ok status with a 32-bit section, it decodes
 * two versions into an XmcDeviceInfo. The DeviceInfo getter returns that block only for an Ok
 * status.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

public class GetDeviceInfoResponseXmc16Message : Xmc16Message
{
    private XmcDeviceInfo _deviceInfo;

    /// <summary>
    /// Gets the device information block
    /// </summary>
    public XmcDeviceInfo DeviceInfo
    {
        get
        {
            if (this.StatusId == (ushort)XnpStatusId.Ok)
            {
                return this._deviceInfo;
            }

            throw new InvalidOperationException("Parameter is not set");
        }

        private set => this._deviceInfo = value;
    }

    public GetDeviceInfoResponseXmc16Message(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection) : base()
    {
        this.HasMoreFragment = hasMoreFragment;
        this.StatusId = statusId;
        this.Sections = sectionCollection;

        this.CommandResponseId = (ushort)XmcCoreCommandCode.GetDeviceInfoResponse;

        // With an Ok status but no 32-bit section, the field keeps its default value and
        // DeviceInfo returns it instead of throwing.
        if ((this.StatusId == (ushort)XnpStatusId.Ok) && this.Sections.Contains(XnpWordSize.Word32))
        {
            // Device Version requested and was returned from the device
            byte[] value = this.Sections[XnpWordSize.Word32].Data;
            // Bytes 0-3 hold the command set version and bytes 4-7 the minimal packet version,
            // each read in host byte order. A section shorter than 8 bytes makes BitConverter
            // throw.
            var commandSetVersion = BitConverter.ToUInt32(value, 0);
            var minimalPacketVersion = BitConverter.ToUInt32(value, 4);

            this.DeviceInfo = new XmcDeviceInfo(commandSetVersion, minimalPacketVersion);
        }
    }

    public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
    {
        return new GetDeviceInfoResponseXmc16Message(hasMoreFragment, statusId, sectionCollection);
    }
}
