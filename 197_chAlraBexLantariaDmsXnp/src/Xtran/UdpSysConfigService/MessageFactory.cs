/*
 * Builds the response factory for the UDP system-configuration exchange once, on first use,
 * registering get (0x7001) and set (0x7002) IP configuration responses plus the shared device-info
 * response at 0x0000.
 */
using System;

using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Dms.Xnp.Common.GetDeviceInfo;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Xtran.UdpSysConfigService
{
    public class MessageFactory
    {
        private static XnpMessageFactory m_responseFactory;
        private static readonly Object m_lockResponseFactory = new Object();

        private MessageFactory() { }

        public static IXnpMessageFactory ResponseFactory
        {
            get
            {
                // Locked on every read so the single instance is created and filled exactly once,
                // even when several first reads race.
                lock (m_lockResponseFactory)
                {
                    if (m_responseFactory == null)
                    {
                        m_responseFactory = new XnpMessageFactory();

                        m_responseFactory.RegisterMessageBuilder(0x7001, Dms.Xnp.UdpSysConfigService.GetIpConfiguration.GetIpConfigurationResponseMessage.CreateMessage);
                        m_responseFactory.RegisterMessageBuilder(0x7002, Dms.Xnp.UdpSysConfigService.SetIpConfiguration.SetIpConfigurationResponseMessage.CreateMessage);
                        // Same 0x0000 device-info builder as in the Xtran and Xmsi main-service
                        // factories.
                        m_responseFactory.RegisterMessageBuilder(0x0000, GetDeviceInfoResponseMessage.CreateMessage);
                    }
                }

                return m_responseFactory;
            }
        }
    }
}
