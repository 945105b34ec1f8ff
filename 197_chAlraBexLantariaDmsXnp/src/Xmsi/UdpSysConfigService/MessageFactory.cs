/*
 * Builds one shared response factory the first time it is read, mapping three response codes (get
 * IP configuration, set IP configuration and device info) to the methods that create their
 * response messages. The private constructor prevents instances, so the static ResponseFactory
 * property is the only way in. A static lock object guards the lazy creation, so concurrent first
 * reads produce and register a single factory instance.
 */
using ch.AlraBex.Lantaria.Dms.Xnp.Common.GetDeviceInfo;
using ch.AlraBex.Lantaria.Dms.Xnp.UdpSysConfigService.GetIpConfiguration;
using ch.AlraBex.Lantaria.Dms.Xnp.UdpSysConfigService.SetIpConfiguration;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.UdpSysConfigService
{
    /// <summary>
    /// Message factory for UdpSysConfigService
    /// </summary>
    /// <seealso cref="ch.AlraBex.Lantaria.Xnp.V2.XnpMessageFactory" />
    public class MessageFactory
    {
        /// <summary>
        /// The response factory.
        /// </summary>
        private static XnpMessageFactory m_responseFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageFactory" /> class.
        /// </summary>
        private MessageFactory() { }

        /// <summary>
        /// Access to the response XNP message factory.
        /// </summary>
        public static ch.AlraBex.Lantaria.Xnp.IXnpMessageFactory ResponseFactory
        {
            get
            {
                // The lock object is a static readonly field declared further down, but static
                // field initializers run before the getter can first execute, so its position in
                // the class does not matter.
                lock (m_lockResponseFactory)
                {
                    // The null check sits inside the lock, so only the first caller creates and
                    // registers the factory and every later caller receives that same instance.
                    if (null == m_responseFactory)
                    {
                        // The field is assigned before the builders are registered, but every read
                        // goes through this lock, so no other caller can see it half-registered.
                        m_responseFactory = new XnpMessageFactory();
                        m_responseFactory.RegisterMessageBuilder(
                            GetIpConfigurationResponseMessage.CommandResponseCode,
                            GetIpConfigurationResponseMessage.CreateMessage
                        );
                        m_responseFactory.RegisterMessageBuilder(
                            SetIpConfigurationResponseMessage.CommandResponseCode,
                            SetIpConfigurationResponseMessage.CreateMessage
                        );
                        m_responseFactory.RegisterMessageBuilder(
                            GetDeviceInfoResponseMessage.CommandResponseCode,
                            GetDeviceInfoResponseMessage.CreateMessage
                        );
                    }

                    // The concrete factory is handed out only as the IXnpMessageFactory interface.
                    return m_responseFactory;
                }
            }
        }

        /// <summary>
        /// The lock response factory.
        /// </summary>
        private static readonly object m_lockResponseFactory = new object();
    }
}
