/*
 * Builds one shared XnpMessageFactory on first use, mapping the GetLogs and GetDebugInfo command
 * ids to their response builders. The private constructor leaves the static property as the only
 * way in.
 */
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V2
{
    public class TelvodexMessageFactory
    {
        private static volatile XnpMessageFactory m_telvoDexResponseFactory;
        private static readonly object m_lockResponseFactory = new object();

        private TelvodexMessageFactory()
        {
        }

        public static XnpMessageFactory TelvoDexResponseFactory
        {
            get
            {
                // The check, the creation and both registrations all run under the lock. A caller
                // of this property therefore never receives a factory whose builders are not yet
                // registered.
                lock (m_lockResponseFactory)
                {
                    if (m_telvoDexResponseFactory != null)
                    {
                        return m_telvoDexResponseFactory;
                    }
                    m_telvoDexResponseFactory = new XnpMessageFactory();
                    m_telvoDexResponseFactory.RegisterMessageBuilder((ushort)TelvodexCommandId.GetLogs, ch.AlraBex.Lantaria.Telvodex.Xnp.V2.GetLogs.GetLogsResponseTelvodexMessage.CreateMessage);
                    m_telvoDexResponseFactory.RegisterMessageBuilder((ushort)TelvodexCommandId.GetDebugInfo, ch.AlraBex.Lantaria.Telvodex.Xnp.V2.GetDebugInfo.GetDebugInfoResponseTelvodexMessage.CreateMessage);
                    return m_telvoDexResponseFactory;
                }
            }
        }
    }
}
