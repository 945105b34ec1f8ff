using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xnp.Belrevia.UdpSysConfigService;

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
                    _responseFactory.RegisterMessageBuilder(GetIpConfiguration.GetIpConfiguration.COMMAND_ID, GetIpConfiguration.GetIpConfigurationResponseMessage.CreateMessage);
                    _responseFactory.RegisterMessageBuilder(SetIpConfiguration.SetIpConfiguration.COMMAND_ID, SetIpConfiguration.SetIpConfigurationResponseMessage.CreateMessage);
                }

                return _responseFactory;
            }
        }
    }
}
