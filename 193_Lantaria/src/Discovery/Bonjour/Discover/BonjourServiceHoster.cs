/*
 * Publishes services through one ServiceHoster and maps each service to the instance built for it,
 * so that same instance can be unregistered and disposed later. Registering a service already in
 * the map, or unregistering one not in it, does nothing.
 */
using System.Collections.Generic;
using Lantaria.Discovery.Bonjour.DnsSd;

namespace Lantaria.Discovery.Bonjour.Discover
{
    public class BonjourServiceHoster
    {
        private readonly ServiceHoster m_serviceHoster;
        private readonly Dictionary<BonjourService, ServiceInstance> m_services = new Dictionary<BonjourService, ServiceInstance>();
        /// <summary>
        /// Guards only the creation of the shared Instance; Register and Unregister lock on the map
        /// itself.
        /// </summary>
        private static readonly object m_lockObject = new object();

        public static BonjourServiceHoster Instance
        {
            get
            {
                lock (m_lockObject)
                {
                    if (m_instance == null)
                    {
                        m_instance = new BonjourServiceHoster();
                    }
                    return m_instance;
                }
            }
        }

        private static BonjourServiceHoster m_instance;

        /// <summary>
        /// The constructor is public, so hosters besides the shared Instance can be created, each
        /// with its own ServiceHoster.
        /// </summary>
        public BonjourServiceHoster()
        {
            m_serviceHoster = new ServiceHoster();
        }

        public void Register(BonjourService service)
        {
            lock (m_services)
            {
                if (m_services.ContainsKey(service))
                {
                    return;
                }
                // Host name, port and parameters are filled in before the hoster sees the
                // instance. The cast keeps only the low 16 bits of the port.
                var serviceInstance = new ServiceInstance(service.GetFullServiceName(), null)
                {
                    AdditionalInformations = { HostName = service.HostName, Port = (ushort) service.Port }
                };
                serviceInstance.AdditionalInformations.RefreshParameters(service.Parameters);
                m_services.Add(service, serviceInstance);
                m_serviceHoster.Register(serviceInstance);
            }
        }

        public void Unregister(BonjourService service)
        {
            lock (m_services)
            {
                if (!m_services.ContainsKey(service))
                {
                    return;
                }
                var serviceInstance = m_services[service];
                m_services.Remove(service);
                m_serviceHoster.Unregister(serviceInstance);
                // The instance is disposed only after the hoster has unregistered it.
                serviceInstance.Dispose();
            }
        }
    }
}
