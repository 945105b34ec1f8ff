using ch.AlraBex.Lantaria.Dms.Xnp.TcpSysConfigService.GetDebugInfo;
using ch.AlraBex.Lantaria.Dms.Xnp.Common.GetDeviceInfo;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Xtran.AuxiliaryService
{
    /// <summary>
    /// Message factory for AuxiliaryService
    /// </summary>
    /// <seealso cref="ch.AlraBex.Lantaria.Xnp.V2.XnpMessageFactory" />
    public class MessageFactory
    {
        /// <summary>
        /// The response factory.
        /// </summary>
        private static XnpMessageFactory _responseFactory;

        /// <summary>
        /// The lock response factory.
        /// </summary>
        private static readonly object _lockResponseFactory = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageFactory" /> class.
        /// </summary>
        private MessageFactory() { }

        /// <summary>
        /// Access to the response XNP message factory.
        /// </summary>
        public static IXnpMessageFactory ResponseFactory
        {
            get
            {
                // The lock makes the lazy creation and registration happen once even when several
                // threads read the property first at the same time.
                lock (_lockResponseFactory)
                {
                    if (null == _responseFactory)
                    {
                        // Every response type the auxiliary service may receive must be registered
                        // here; an unregistered command response code cannot be turned into a
                        // typed message.
                        _responseFactory = new XnpMessageFactory();
                        _responseFactory.RegisterMessageBuilder(
                            GetDebugInfoResponseMessage.CommandResponseCode,
                            GetDebugInfoResponseMessage.CreateMessage
                        );
                        _responseFactory.RegisterMessageBuilder(
                            GetDeviceInfoResponseMessage.CommandResponseCode,
                            GetDeviceInfoResponseMessage.CreateMessage
                        );
                    }

                    // The same instance is returned on every later call; registrations are never
                    // repeated.
                    return _responseFactory;
                }
            }
        }
    }
}
