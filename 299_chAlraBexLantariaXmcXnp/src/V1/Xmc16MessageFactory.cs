/*
 * Holds two shared message factories, one for responses and one for requests, each built on first
 * access and then kept in a static field for later calls. Both register the same eight key tuples,
 * which share the first, second and fourth numbers and differ only in the third. A request and its
 * matching response therefore use the same key but map to different builder types. Response
 * registrations pass true as the last argument, and request registrations pass false.
 */
namespace ch.AlraBex.Lantaria.Xmc.Xnp.V1
{
    public class Xmc16MessageFactory
    {
        private static Lantaria.Xnp.V1.XnpMessageFactory m_xmc16ResponseFactory;
        private static Lantaria.Xnp.V1.XnpMessageFactory m_xmc16RequestFactory;

        /// <summary>
        /// The private constructor blocks instances, so the class is used only through its static
        /// properties.
        /// </summary>
        private Xmc16MessageFactory()
        {
        }

        public static Lantaria.Xnp.V1.XnpMessageFactory Xmc16ResponseFactory
        {
            get
            {
                // The factory is created and filled only while the field is null; every later read
                // returns the same populated instance without registering again.
                if (m_xmc16ResponseFactory == null)
                {
                    m_xmc16ResponseFactory = new Lantaria.Xnp.V1.XnpMessageFactory();
                    // Registration order does not follow the third number (for example, 4 comes
                    // after 5), and each tuple is registered once.
                    m_xmc16ResponseFactory.RegisterMessageBuilder(1, 4, 1, 1, GetCardVersionsResponseXmc16Message.CreateMessage, true);
                    m_xmc16ResponseFactory.RegisterMessageBuilder(1, 4, 3, 1, GetIpConfigurationResponseXmc16Message.CreateMessage, true);
                    m_xmc16ResponseFactory.RegisterMessageBuilder(1, 4, 5, 1, GetNtpConfigurationResponseXmc16Message.CreateMessage, true);
                    m_xmc16ResponseFactory.RegisterMessageBuilder(1, 4, 4, 1, SetIpConfigurationResponseXmc16Message.CreateMessage, true);
                    m_xmc16ResponseFactory.RegisterMessageBuilder(1, 4, 6, 1, SetNtpConfigurationResponseXmc16Message.CreateMessage, true);
                    m_xmc16ResponseFactory.RegisterMessageBuilder(1, 4, 8, 1, UploadFirmwareAndUpgradeResponseXmc16Message.CreateMessage, true);
                    m_xmc16ResponseFactory.RegisterMessageBuilder(1, 4, 7, 1, UploadFirmwareResponseXmc16Message.CreateMessage, true);
                    m_xmc16ResponseFactory.RegisterMessageBuilder(1, 4, 9, 1, RebootCardResponseXmc16Message.CreateMessage, true);
                }

                return m_xmc16ResponseFactory;
            }
        }



        public static Lantaria.Xnp.V1.XnpMessageFactory Xmc16RequestFactory
        {
            get
            {
                if (m_xmc16RequestFactory == null)
                {

                    // This mirrors the response factory key by key, so a message kind added to
                    // only one of the two factories has no builder in the other.
                    m_xmc16RequestFactory = new Lantaria.Xnp.V1.XnpMessageFactory();

                    m_xmc16RequestFactory.RegisterMessageBuilder(1, 4, 1, 1, GetCardVersionsRequestXmc16Message.CreateMessage, false);
                    m_xmc16RequestFactory.RegisterMessageBuilder(1, 4, 3, 1, GetIpConfigurationRequestXmc16Message.CreateMessage, false);
                    m_xmc16RequestFactory.RegisterMessageBuilder(1, 4, 5, 1, GetNtpConfigurationRequestXmc16Message.CreateMessage, false);
                    m_xmc16RequestFactory.RegisterMessageBuilder(1, 4, 4, 1, SetIpConfigurationRequestXmc16Message.CreateMessage, false);
                    m_xmc16RequestFactory.RegisterMessageBuilder(1, 4, 6, 1, SetNtpConfigurationRequestXmc16Message.CreateMessage, false);
                    m_xmc16RequestFactory.RegisterMessageBuilder(1, 4, 8, 1, UploadFirmwareAndUpgradeRequestXmc16Message.CreateMessage, false);
                    m_xmc16RequestFactory.RegisterMessageBuilder(1, 4, 7, 1, UploadFirmwareRequestXmc16Message.CreateMessage, false);
                    m_xmc16RequestFactory.RegisterMessageBuilder(1, 4, 9, 1, RebootCardRequestXmc16Message.CreateMessage, false);
                }
                return m_xmc16RequestFactory;
            }
        }


    }
}
