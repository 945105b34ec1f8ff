/*
 * Provides one shared XnpMessageFactory that turns incoming UdpSysConfigService replies into typed
 * response messages. The factory is built lazily on first access to ResponseFactory, under a lock,
 * so concurrent first callers get the same instance. Each builder is registered once, keyed by
 * command, group, opcode and success status. Four replies are mapped: get IP configuration, set IP
 * configuration, set tag and get trip map.
 */
using ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.V2;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V1;


namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.UdpSysConfigService
{
    public class MessageFactory
    {
        private static XnpMessageFactory _responseFactory;

        /// <summary>
        /// The private constructor leaves the static property as the only way to use this type.
        /// </summary>
        private MessageFactory(){}

        public static IXnpMessageFactory ResponseFactory
        {
            get
            {
                lock (_lockResponseFactory)
                {
                    // Checked inside the lock, so the registrations below run only once.
                    if (_responseFactory == null)
                    {
                        _responseFactory = new XnpMessageFactory();

                        // GetConfiguration
                        _responseFactory.RegisterMessageBuilder((byte)XnpCommandIdEnum.UdpSysConfigService,
                            (byte)XnpGroupIdEnum.UdpSysConfigServiceCommands,
                            (byte)XnpOpCode.GetConfiguration_Response, (byte)XnpStatusIdEnum.Success,
                            GetIpConfiguration.Response.CreateMessage,true);

                        // SetConfiguration
                        _responseFactory.RegisterMessageBuilder((byte)XnpCommandIdEnum.UdpSysConfigService,
                            (byte)XnpGroupIdEnum.UdpSysConfigServiceCommands,
                            (byte)XnpOpCode.SetConfiguration_Response, (byte)XnpStatusIdEnum.Success,
                            SetIpConfiguration.Response.CreateMessage,true);

                        // SetTag
                        _responseFactory.RegisterMessageBuilder((byte)XnpCommandIdEnum.UdpSysConfigService,
                            (byte)XnpGroupIdEnum.UdpSysConfigServiceCommands,
                            (byte)XnpOpCode.SetTag_Response, (byte)XnpStatusIdEnum.Success,
                            SetTag.Response.CreateMessage,true);

                        // GetTripMap
                        _responseFactory.RegisterMessageBuilder((byte)XnpCommandIdEnum.UdpSysConfigService,
                            (byte)XnpGroupIdEnum.UdpSysConfigServiceCommands,
                            (byte)XnpOpCode.GetTripMap_Response, (byte)XnpStatusIdEnum.Success,
                            GetTripMap.Response.CreateMessage,true);
                    }

                    return _responseFactory;
                }
            }
        }

        /// <summary>
        /// Static readonly, so the lock object is initialised before ResponseFactory can be read.
        /// </summary>
        private static readonly object _lockResponseFactory = new object();
    }
}
