/*
 * Provides one process-wide XnpMessageFactory that maps Xmc16 response command ids to the static
 * CreateMessage builders of the response classes. It is created and filled on first access to the
 * property, under a lock. After that, every caller gets the same instance. Only response builders
 * are registered here. The request classes set their own command ids and are built directly.
 */
namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2
{
    using ch.AlraBex.Lantaria.Resources;
    using ch.AlraBex.Lantaria.Xnp.V2;

    /// <summary>This class handles the creation of the communication Xmc16 message.</summary>
    public class Xmc16MessageFactory
    {
        /// <summary> The Xmc16 response factory.</summary>
        private static XnpMessageFactory m_xmc16ResponseFactory;

        /// <summary> All locks used to access shared objects.</summary>
        private static readonly object m_lockResponseFactory = new object();

        /// <summary>Initializes a new instance of the Xmc16MessageFactory class.</summary>
        private Xmc16MessageFactory()
        {
        }

        /// <summary>Gets the response message factory for XMC16 operations.</summary>
        public static XnpMessageFactory Xmc16ResponseFactory
        {
            get
            {
                // Every read takes the lock, not just the first. This way no caller can get the
                // factory while its builders are still being registered.
                lock (m_lockResponseFactory)
                {
                    // The factory is built and filled only once. Later reads skip this block and
                    // return the stored instance.
                    if (m_xmc16ResponseFactory == null)
                    {
                        m_xmc16ResponseFactory = new XnpMessageFactory();
                        // Each key is the command response id that the matching response class
                        // also sets on itself. For example, SetConfigurationResponseXmc16Message
                        // sets 12290 and is registered under 12290.
                        m_xmc16ResponseFactory.RegisterMessageBuilder(
                                                                      0,
                                                                      GetDeviceInfoResponseXmc16Message
                                                                         .CreateMessage);
                        // This builder is wrapped in an explicit XnpMessageReaderHandler delegate.
                        // The other builders rely on method group conversion to the same delegate
                        // type.
                        m_xmc16ResponseFactory.RegisterMessageBuilder(
                                                                      4097,
                                                                      new XnpMessageReaderHandler<XnpMessage>(
                                                                           RequestPairingResponseXmc16Message
                                                                              .CreateMessage));
                        m_xmc16ResponseFactory.RegisterMessageBuilder(
                                                                      12289,
                                                                      GetConfigurationResponseXmc16Message
                                                                         .CreateMessage);
                        m_xmc16ResponseFactory.RegisterMessageBuilder(
                                                                      12290,
                                                                      SetConfigurationResponseXmc16Message
                                                                         .CreateMessage);
                        m_xmc16ResponseFactory.RegisterMessageBuilder(
                                                                      12293,
                                                                      GetConfigurationExtendedResponseXmc16Message
                                                                         .CreateMessage);
                        // The extended set configuration response uses 12294, the same id the
                        // extended request sets. Its builder reads an invalid configuration text
                        // when the status is 4098.
                        m_xmc16ResponseFactory.RegisterMessageBuilder(
                                                                      12294,
                                                                      SetConfigurationExtendedResponseXmc16Message
                                                                         .CreateMessage);
                        m_xmc16ResponseFactory.RegisterMessageBuilder(
                                                                      8193,
                                                                      LocateResponseXmc16Message.CreateMessage);
                        // Here 4098 is a command id. The set configuration responses compare 4098
                        // against their StatusId instead, which is a separate value.
                        m_xmc16ResponseFactory.RegisterMessageBuilder(
                                                                      4098,
                                                                      ForcePairingResponseXmc16Message.CreateMessage);
                        // Pairs with StopAcquisitionRequestXmc16Message, which sends 12291.
                        m_xmc16ResponseFactory.RegisterMessageBuilder(
                                                                      12291,
                                                                      StopAcquisitionResponseXmc16Message
                                                                         .CreateMessage);
                        m_xmc16ResponseFactory.RegisterMessageBuilder(
                                                                      16386,
                                                                      GetDataAvailabilityResponseXmc16Message
                                                                         .CreateMessage);
                        m_xmc16ResponseFactory.RegisterMessageBuilder(
                                                                      16387,
                                                                      GetDataResponseXmc16Message
                                                                         .CreateMessage);
                        m_xmc16ResponseFactory.RegisterMessageBuilder(
                                                                      16390,
                                                                      GetDirectDataResponseXmc16Message
                                                                         .CreateMessage);
                        m_xmc16ResponseFactory.RegisterMessageBuilder(
                                                                      16385,
                                                                      GetPacketDescriptionResponseXmc16Message
                                                                         .CreateMessage);
                        m_xmc16ResponseFactory.RegisterMessageBuilder(
                                                                      16389,
                                                                      GetDirectDataAvailabilityResponseXmc16Message
                                                                         .CreateMessage);
                        // This is the last of fifteen registrations. Any response id not
                        // registered here has no Xmc16 builder in this factory.
                        m_xmc16ResponseFactory.RegisterMessageBuilder(
                                                                      12292,
                                                                      GetDebugInfoResponseXmc16Message.CreateMessage);
                    }

                    // The return stays inside the lock, so it hands back the instance that was
                    // fully filled while the lock was held.
                    return m_xmc16ResponseFactory;
                }
            }
        }
    }
}
