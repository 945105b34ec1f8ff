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
                }

                return _responseFactory;
            }
        }
    }
}
