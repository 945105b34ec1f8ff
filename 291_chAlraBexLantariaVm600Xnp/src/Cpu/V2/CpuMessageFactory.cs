/*
 * Lazily builds one shared V2 XnpMessageFactory under a lock. The factory maps command-response
 * ids to builders for the Ping, GetDebugInfo and GetGeneralStationDescription replies, keyed by
 * the id alone. CpuDeviceConnector exposes this instance as its message factory.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.V2
{
    public class CpuMessageFactory
    {
        private static XnpMessageFactory _responseFactory;

        private CpuMessageFactory()
        {
        }

        public static IXnpMessageFactory ResponseFactory
        {
            get
            {
                lock (_lockResponseFactory)
                {
                    // Checked inside the lock, so the three registrations happen only once.
                    if (_responseFactory == null)
                    {
                        _responseFactory = new XnpMessageFactory();

                        _responseFactory.RegisterMessageBuilder((ushort)CommandResponseIdEnum.Ping, Ping.Response.CreateMessage);

                        _responseFactory.RegisterMessageBuilder((ushort)CommandResponseIdEnum.GetDebugInfo,
                            GetDebugInfoResponseMessage.CreateMessage);

                        _responseFactory.RegisterMessageBuilder((ushort)CommandResponseIdEnum.GetGeneralStationDescription,
                            GetGeneralStationDescription.Response.CreateMessage);
                    }

                    return _responseFactory;
                }
            }
        }

        private static readonly object _lockResponseFactory = new object();
    }
}
