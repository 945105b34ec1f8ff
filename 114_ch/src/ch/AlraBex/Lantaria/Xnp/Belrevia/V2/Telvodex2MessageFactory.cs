using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xnp.Belrevia.V2;

public class Telvodex2MessageFactory
{
    private static XnpMessageFactory _responseFactory;
    private static readonly object _lockResponseFactory = new object();

    private Telvodex2MessageFactory()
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
                    _responseFactory.RegisterMessageBuilder((ushort)Telvodex2CommandId.GetDebugInfo, GetDebugInfoResponseMessage.CreateMessage);
                    _responseFactory.RegisterMessageBuilder((ushort)Telvodex2CommandId.GetGeneralStationDescription, GetGeneralStationDescription.GetGeneralStationDescriptionResponseMessage.CreateMessage);
                }

                return _responseFactory;
            }
        }
    }
}
