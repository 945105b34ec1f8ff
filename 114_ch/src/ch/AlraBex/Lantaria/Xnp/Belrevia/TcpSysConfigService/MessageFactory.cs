using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xnp.Belrevia.TcpSysConfigService;

public class MessageFactory
{
    private static XnpMessageFactory _responseFactory;
    private static readonly object _lockResponseFactory = new object();

    private MessageFactory()
    {
    }

    public static IXnpMessageFactory ResponseFactory
    {
        get
        {
            lock (_lockResponseFactory)
            {
                if (_responseFactory == null)
                {
                    _responseFactory = new XnpMessageFactory();
                    _responseFactory.RegisterMessageBuilder(GetDeviceInfo.GetDeviceInfo.COMMAND_ID, GetDeviceInfo.GetDeviceInfoResponseMessage.CreateMessage);
                    _responseFactory.RegisterMessageBuilder(GetCardVersions.GetCardVersions.COMMAND_ID, GetCardVersions.GetCardVersionsResponseMessage.CreateMessage);
                    _responseFactory.RegisterMessageBuilder(FirmwareUpgrade.FirmwareUpgrade.UPLOAD_FIRMWARE_COMMAND_ID, FirmwareUpgrade.FirmwareUpgradeResponseMessage.CreateUploadFirmwareMessage);
                    _responseFactory.RegisterMessageBuilder(FirmwareUpgrade.FirmwareUpgrade.UPLOAD_FIRMWARE_AND_UPGRADE_COMMAND_ID, FirmwareUpgrade.FirmwareUpgradeResponseMessage.CreateUploadFirmwareAndUpgradeMessage);
                }

                return _responseFactory;
            }
        }
    }
}
