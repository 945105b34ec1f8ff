/*
 * Publishes service instances on the local network through a Hoster, which the constructor creates
 * and starts at once. Register turns an instance into a set of records: a PTR under the
 * service-enumeration name, a PTR from the type to the instance, a service-information record with
 * port and host name, a TXT record, and a function that builds one address record per IPv4
 * address. The records and the function go into a ResourcesGroup, which is handed to the Hoster.
 * m_services keeps each instance's group so that Unregister can remove that same group. Register
 * and Unregister lock on the object, and Dispose unregisters every instance before it stops the
 * Hoster.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Lantaria.Discovery.Bonjour.MDns;
using Lantaria.Discovery.Bonjour.MDns.Data;
using Lantaria.Discovery.Bonjour.DataModel.Names;
using Lantaria.Discovery.Bonjour.DataModel.Data;
using Lantaria.Discovery.Bonjour.DataModel.Ressources;

namespace Lantaria.Discovery.Bonjour.DnsSd
{
    /// <summary>
    /// Service descriptor hoster
    /// </summary>
    public class ServiceHoster : IDisposable
    {
        /// <summary>
        /// Time-to-live values in seconds. The type-to-instance PTR uses 120, address records use
        /// 120, and the enumeration PTR, service-information and TXT records use 4500.
        /// </summary>
        private const int DEFAULT_TIME_TO_LIVE_PTR = 120;
        private const int DEFAULT_TIME_TO_LIVE_A = 120;
        private const int DEFAULT_TIME_TO_LIVE_INFO = 4500;

        private readonly Hoster m_hoster;
        /// <summary>
        /// Maps each registered instance to the group given to m_hoster; an entry exists only while
        /// its group is hosted.
        /// </summary>
        private readonly Dictionary<ServiceInstance, ResourcesGroup> m_services = new Dictionary<ServiceInstance, ResourcesGroup>();

        /// <summary>
        /// Create a hoster
        /// </summary>
        public ServiceHoster()
        {
            m_hoster = new Hoster();
            m_hoster.Start();
        }

        /// <summary>
        /// Register a service
        /// </summary>
        /// <param name="serviceInstance">Instance of service to be registered</param>
        public void Register(ServiceInstance serviceInstance)
        {
            lock (this)
            {
                // Port and host name come from AdditionalInformations, so no records can be built
                // without it.
                if (serviceInstance.AdditionalInformations == null)
                    throw new ArgumentNullException(nameof(serviceInstance), "The additional information are required for proper declaration");
                if (m_services.Any(s => s.Key.Equals(serviceInstance)))
                    throw new InvalidOperationException("Service already registered");

                // The address function is stored in the group alongside the fixed records, not
                // applied here, so address records are produced from whatever IPv4 addresses the
                // group is given.
                var resourceGroup = new ResourcesGroup(GenerateResources(serviceInstance, out var addressResourcesGeneratorFunc), addressResourcesGeneratorFunc);
                // The entry is added before AddResource so that the catch below can undo it; after
                // a name clash the map matches the hoster again.
                m_services.Add(serviceInstance, resourceGroup);
                try
                {
                    m_hoster.AddResource(resourceGroup);
                }
                catch (NonUniqueException)
                {
                    m_services.Remove(serviceInstance);
                    // A NonUniqueException from the hoster is rethrown as
                    // ArgumentOutOfRangeException, and the instance stays unregistered.
                    throw new ArgumentOutOfRangeException(nameof(serviceInstance), "The name is not unique");
                }
            }
        }

        /// <summary>
        /// Detach a service instance previously registered
        /// </summary>
        /// <param name="serviceInstance">Instance to unregister</param>
        public void Unregister(ServiceInstance serviceInstance)
        {
            lock (this)
            {
                if (!m_services.Any(s => s.Key.Equals(serviceInstance)))
                    throw new InvalidOperationException("The instance is not registered");

                // The group is looked up from the map, so the hoster gets back the same object it
                // was given in Register.
                m_hoster.RemoveResource(m_services[serviceInstance]);
                m_services.Remove(serviceInstance);
            }
        }

        /// <summary>
        /// Dispose the service hoster
        /// </summary>
        public void Dispose()
        {
            // Keys are copied first because Unregister removes entries, and removing from a
            // dictionary while enumerating it would throw.
            foreach (var key in m_services.Keys.ToList())
            {
                Unregister(key);
            }
            m_hoster.Stop();
            m_hoster.Dispose();
        }
        private IEnumerable<Lantaria.Discovery.Bonjour.DataModel.Ressources.IResource> GenerateResources(ServiceInstance serviceInstance, out Func<IPAddress, InternetProtocolAddressGenericResourceRecord> addressResourcesGeneratorFunc)
        {
            var resources = new List<Lantaria.Discovery.Bonjour.DataModel.Ressources.IResource>
            {
                new PointerGenericResourceRecord(new SimpleName("_services._dns-sd._udp"), TimeSpan.FromSeconds(DEFAULT_TIME_TO_LIVE_INFO), new HostName(serviceInstance.Type.Name), true, false),
                new PointerGenericResourceRecord(new SimpleName(serviceInstance.Type.Name), TimeSpan.FromSeconds(DEFAULT_TIME_TO_LIVE_PTR), new HostName(serviceInstance.FullName), true, false),
                new ServiceInformationGenericResourceRecord(new ServiceName(serviceInstance.FullName), TimeSpan.FromSeconds(DEFAULT_TIME_TO_LIVE_INFO), new ServiceInformation(0, 0, serviceInstance.AdditionalInformations.Port, new HostName(serviceInstance.AdditionalInformations.HostName)), true, true)
            };
            // The lambda captures serviceInstance, so each address record carries the host name
            // from AdditionalInformations, wrapped as an IPv4 address.
            addressResourcesGeneratorFunc = address => new InternetProtocolAddressGenericResourceRecord(new HostName(serviceInstance.AdditionalInformations.HostName), TimeSpan.FromSeconds(DEFAULT_TIME_TO_LIVE_A), new InternetProtocolAddressV4(address), true, false);
            List<string> textList;
            // With no parameters the TXT record holds a single empty string rather than no
            // strings. Otherwise each pair becomes "key=value"; for example, {path: /api} gives
            // "path=/api".
            if (serviceInstance.AdditionalInformations.Parameters == null || !serviceInstance.AdditionalInformations.Parameters.Any())
                textList = new List<string> { "" };
            else
                textList = serviceInstance.AdditionalInformations.Parameters.Select((p => $"{p.Key}={p.Value}")).ToList();

            resources.Add(new TextGenericResourceRecord(new HostName(serviceInstance.FullName), TimeSpan.FromSeconds(DEFAULT_TIME_TO_LIVE_INFO), new Text(textList), true, true));

            return resources;
        }
    }
}
