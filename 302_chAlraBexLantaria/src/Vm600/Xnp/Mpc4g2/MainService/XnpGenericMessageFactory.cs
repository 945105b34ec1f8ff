/*
 * Lazily builds one shared response factory, which maps message id 0 to the device-id response
 * builder, and creates it on first access while holding a static lock.
 */
namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;

using ch.AlraBex.Lantaria.Xnp.V2;

/// <summary>
/// A factory for creation of V2 request and response message instances.
/// </summary>
public class XnpGenericMessageFactory
{
    private static readonly object _lockResponseFactory = new();
    private static XnpMessageFactory _responseFactory;

    public static XnpMessageFactory ResponseFactory
    {
        get
        {
            // Concurrent first readers wait here, so they share one instance rather than each
            // building their own.
            lock (_lockResponseFactory)
            {
                if (_responseFactory == null)
                {
                    _responseFactory = CreateResponseFactory();
                }
                return _responseFactory;
            }
        }
    }

    private static XnpMessageFactory CreateResponseFactory()
    {
        _responseFactory = new();
        _responseFactory.RegisterMessageBuilder(0, GetDeviceIdResponseMessage.CreateMessage);
        return _responseFactory;
    }
}
