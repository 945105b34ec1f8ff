/*
 * Models one Bonjour service instance, built either from discovery results or locally so it can be
 * published, and tells the two apart by the flag each constructor sets. The endpoint list is
 * shared between threads under a lock, and readers only ever get copies of it. Register and
 * Unregister pass the instance to the BonjourServiceHoster singleton, and Register refuses
 * instances that came from discovery. The update methods replace endpoints or a single parameter
 * and then raise the matching event. Two instances are equal when their node identifier and
 * service type match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace Lantaria.Discovery.Bonjour.Discover
{
    public partial class BonjourService : INetworkService, IEquatable<BonjourService>, INetworkServiceRegistrer
    {
        public const string TXT_VERSION_KEY = "txtvers";
        public const string HOSTNAME_KEY = "HostName";

        #region Events & delegates

        public event EventHandler<INetworkService, EventArgs> EndPointsChanged;
        public event EventHandler<INetworkService, EventArgs<string, string, string>> ParametersChanges;

        #endregion

        #region Properties

        /// <summary>
        /// One logger shared by every instance, with its name taken from the string table.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(23886));

        /// <summary>
        /// Set to true by the discovery constructor and false by the registration one; Register
        /// checks it.
        /// </summary>
        private readonly bool _comesFromDiscovery;
        /// <summary>
        /// Every read and write locks on this list itself, and readers receive array copies, so
        /// callers never see it change while they iterate.
        /// </summary>
        private readonly List<IPEndPoint> _remoteEndPoints = new List<IPEndPoint>();
        private string _version;

        public INetworkNodeIdentifier NodeIdentifier { get; }

        /// <summary>
        /// Both constructors accept only a BonjourNodeIdentifier, so this cast holds for any
        /// instance they build.
        /// </summary>
        public BonjourNodeIdentifier NodeIdentifierType => (BonjourNodeIdentifier) NodeIdentifier;

        public IEnumerable<IPEndPoint> RemoteEndPoints
        {
            get
            {
                lock (_remoteEndPoints)
                {
                    //On retourne une copie de l'état courant
                    return _remoteEndPoints.ToArray();
                }
            }
        }

        public Dictionary<string, string> Parameters { get; protected set; }

        /// <summary>
        /// Uses the first endpoint of a snapshot; First throws InvalidOperationException when the
        /// list is empty.
        /// </summary>
        public int Port => RemoteEndPoints.First().Port;

        public string HostName { get; protected set; }

        public string TxtVersion
        {
            get => _version;
            set
            {
                _version = value;
                // Writes the version through to Parameters so the dictionary stays in step with
                // the property.
                Parameters[StringTable.Get(23559)] = value;
            }
        }

        public virtual string ServiceType { get; }
        public string Domain { get; protected set; }

        #endregion

        /// <summary>
        /// This constructor create a BonjourService from Avahi API
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="serviceType"></param>
        /// <param name="domain"></param>
        /// <param name="endpoints"></param>
        /// <param name="hostName"></param>
        /// <param name="parameters"></param>
        public BonjourService(BonjourNodeIdentifier identifier, string serviceType, string domain, IEnumerable<IPEndPoint> endpoints, string hostName, Dictionary<string, string> parameters)
        {
            // Copies the sequence, so later changes to the caller's collection do not reach this
            // instance.
            _remoteEndPoints = new List<IPEndPoint>(endpoints);
            HostName = hostName;
            Parameters = parameters;
            NodeIdentifier = identifier;
            _comesFromDiscovery = true;
            ServiceType = serviceType;
            Domain = domain;
            
            // The version stays null unless the parameters contain this key; parameters are used
            // as given, so they must not be null.
            if (Parameters.ContainsKey(StringTable.Get(23573)))
                _version = Parameters[StringTable.Get(23573)];
        }

        /// <summary>
        /// This constructor create a BonjourService for registration purpose
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="serviceType"></param>
        /// <param name="domain"></param>
        /// <param name="endpoints"></param>
        /// <param name="parameters"></param>
        public BonjourService(BonjourNodeIdentifier identifier, string serviceType, string domain, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters)
        {
            _remoteEndPoints = new List<IPEndPoint>(endpoints);
            // Builds the host name by formatting the local machine name from Dns.GetHostName.
            HostName = string.Format(StringTable.Get(23597), Dns.GetHostName());
            // A null dictionary becomes an empty one, so later lookups and the TxtVersion setter
            // can always use it.
            Parameters = (parameters != null) ? parameters : new Dictionary<string, string>();
            NodeIdentifier = identifier;
            _comesFromDiscovery = false;
            ServiceType = serviceType;
            Domain = domain;
            
            if (Parameters.ContainsKey(StringTable.Get(23611)))
                _version = Parameters[StringTable.Get(23611)];
        }

        /// <summary>
        /// Do nothing
        /// </summary>
        public void ResolveAddress() {}

        public bool TryGetInterfaceToHost(IPEndPoint remoteEndPoint, out IPAddress interfaceToHost)
        {
            try
            {
                //Verify that the remote endpoint is available for this service
                if (!RemoteEndPoints.Contains(remoteEndPoint))
                {
                    // An endpoint this service does not list is logged and rejected without
                    // opening a socket.
                    _logger.Error(StringTable.Get(23603), remoteEndPoint);
                    interfaceToHost = null;
                    return false;
                }

                //To get the local endpoint we use the socket class, connect to the destination and get the local endpoint
                var tempSock = new Socket(remoteEndPoint.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
                tempSock.Connect(remoteEndPoint);
                interfaceToHost = ((IPEndPoint) tempSock.LocalEndPoint).Address;
                return true;
            }
            catch (Exception)
            {
                //If any exception happen, return false.
                interfaceToHost = null;
                // Covers any socket failure, such as an unreachable address, with the same false
                // result.
                return false;
            }
        }

        public override bool Equals(object obj)
        {
            BonjourService other = obj as BonjourService;
            return other != null && Equals(other);
        }

        public bool Equals(BonjourService other)
        {
            // Ignores endpoints, host name, domain and parameters, so two discoveries of the same
            // node and type compare equal; GetHashCode hashes the same two fields.
            return other != null && NodeIdentifier.Equals(other.NodeIdentifier) && ServiceType == other.ServiceType;
        }

        public override int GetHashCode()
        {
            return NodeIdentifier.GetHashCode() ^ ServiceType.GetHashCode();
        }

        public void Register()
        {
            //Verify that the service is not from discovery
            if (_comesFromDiscovery)
                throw new InvalidOperationException(StringTable.Get(23795));
            //then submit to hoster
            BonjourServiceHoster.Instance.Register(this);
        }

        public void Unregister()
        {
            // Unlike Register, this does not check where the instance came from.
            BonjourServiceHoster.Instance.Unregister(this);
        }

        public string GetFullServiceName()
        {
            // Combines the identifier's service name, the service type and the domain through a
            // format string.
            return string.Format(StringTable.Get(23867), NodeIdentifierType.ServiceName, ServiceType, Domain);
        }

        public virtual void UpdateEndpointsAndNotifyChanges(IEnumerable<IPEndPoint> newEndPoints)
        {
            bool endpointUpdated = false;

            lock (_remoteEndPoints)
            {
                // The lock is held across the compare and the replace, so no other update can slip
                // in between them; re-entering the same lock through RemoteEndPoints is allowed on
                // the same thread.
                if (!newEndPoints.ContentEquals(RemoteEndPoints))
                {
                    _remoteEndPoints.Clear();
                    _remoteEndPoints.AddRange(newEndPoints);
                    endpointUpdated = true;
                }
            }

            // The event is raised after the lock is released, so handlers run without holding it,
            // and only when the content actually changed.
            if (endpointUpdated)
                EndPointsChanged?.Invoke(this, EventArgs.Empty);
        }

        public virtual void UpdateParameterAndNotifyChanges(string parameterName, string oldValue, string newValue)
        {
            // The host-name key is matched case-insensitively and is stored in HostName rather
            // than in Parameters; the event fires even when the old and new values are equal.
            if (parameterName.Equals(StringTable.Get(23863), StringComparison.InvariantCultureIgnoreCase))
                HostName = newValue;
            else
                Parameters[parameterName] = newValue;

            ParametersChanges?.Invoke(this, new EventArgs<string, string, string>(parameterName, oldValue, newValue));
        }
    }
}
