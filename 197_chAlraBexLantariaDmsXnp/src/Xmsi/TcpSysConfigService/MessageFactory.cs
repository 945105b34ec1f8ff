/*
 * Lazily creates one shared response factory, registering the debug-info builder under its command
 * ID and the common device-info builder under ID 0. Every later call returns that same instance.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Dms.Xnp.TcpSysConfigService.GetDebugInfo;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.TcpSysConfigService
{
    public class MessageFactory
    {
        private static XnpMessageFactory m_responseFactory;
        private static readonly object m_lockResponseFactory = new object();

        private MessageFactory()
        {
        }

        public static IXnpMessageFactory ResponseFactory
        {
            get
            {
                // Reads are locked as well, so no caller can get the factory before both builders
                // are registered.
                lock (m_lockResponseFactory) 
                { 
                    if (m_responseFactory == null)
                    {
                        m_responseFactory = new XnpMessageFactory();
                        m_responseFactory.RegisterMessageBuilder(DmsMessage.COMMAND_ID_GET_DEBUG_INFO, GetDebugInfoResponseMessage.CreateMessage);
                        m_responseFactory.RegisterMessageBuilder(0, Common.GetDeviceInfo.GetDeviceInfoResponseMessage.CreateMessage);
                    }

                    return m_responseFactory;
                }
            }
        }      
    }
}
