using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Client.Connection {
    public sealed class Host : IEquatable<Host> {
        public static readonly Host UnknownHost = new Host(null, Enumerable.Empty<IPAddress>());

        public static Host LocalHost { get; } = new Host(Dns.GetHostName(), new[] { IPAddress.Loopback });

        private Host(string name, IEnumerable<IPAddress> addresses) {
            Name = name;
            Addresses = addresses.Distinct().ToList();
        }

        public string Name { get; }

        public IEnumerable<IPAddress> Addresses { get; }

        public bool IsLocalHost {
            get {
                if (ReferenceEquals(this, LocalHost)) {
                    return true;
                }
                if (Name != null && (string.Equals(Name, LocalHost.Name, StringComparison.OrdinalIgnoreCase) || string.Equals(Name, "localhost", StringComparison.OrdinalIgnoreCase))) {
                    return true;
                }
                return Addresses.Any(a => IPAddress.IsLoopback(a) || GetLocalAddresses().Contains(a));
            }
        }

        public static Host GetHost(string hostNameOrAddress) {
            if (string.IsNullOrEmpty(hostNameOrAddress)) {
                return UnknownHost;
            }
            if (IPAddress.TryParse(hostNameOrAddress, out IPAddress address)) {
                return new Host(hostNameOrAddress, new[] { address });
            }
            try {
                return new Host(hostNameOrAddress, Dns.GetHostAddresses(hostNameOrAddress));
            }
            catch (Exception) {
                return new Host(hostNameOrAddress, Enumerable.Empty<IPAddress>());
            }
        }

        public static Host GetHost(INetworkNodeService networkNodeService) {
            if (networkNodeService == null) {
                return UnknownHost;
            }
            List<IPAddress> addresses = (networkNodeService.EndPoints ?? Enumerable.Empty<IPEndPoint>()).Select(e => e.Address).ToList();
            string name = (networkNodeService.NetworkServices ?? Enumerable.Empty<INetworkService>()).Select(s => s.HostName).FirstOrDefault(n => !string.IsNullOrEmpty(n));
            if (name == null && addresses.Count == 0) {
                return UnknownHost;
            }
            return new Host(name?.TrimEnd('.') ?? addresses[0].ToString(), addresses);
        }

        public string ToHumanReadeableString() {
            List<string> addresses = Addresses.Select(a => a.ToString()).Where(a => a != Name).ToList();
            if (addresses.Count == 0) {
                return Name ?? string.Empty;
            }
            return string.Format("{0} ({1})", Name, string.Join(", ", addresses));
        }

        public bool Equals(Host other) {
            if (other is null) {
                return false;
            }
            if (ReferenceEquals(this, other)) {
                return true;
            }
            if (IsLocalHost || other.IsLocalHost) {
                return IsLocalHost && other.IsLocalHost;
            }
            if (!string.IsNullOrEmpty(Name) && !string.IsNullOrEmpty(other.Name)) {
                return string.Equals(Name, other.Name, StringComparison.OrdinalIgnoreCase);
            }
            return Addresses.Intersect(other.Addresses).Any();
        }

        public override bool Equals(object obj) {
            return Equals(obj as Host);
        }

        public override int GetHashCode() {
            return IsLocalHost ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(Name ?? string.Empty);
        }

        public override string ToString() {
            return ToHumanReadeableString();
        }

        private static HashSet<IPAddress> GetLocalAddresses() {
            try {
                return new HashSet<IPAddress>(NetworkInterface.GetAllNetworkInterfaces().SelectMany(i => i.GetIPProperties().UnicastAddresses).Select(u => u.Address));
            }
            catch (Exception) {
                return new HashSet<IPAddress>();
            }
        }
    }
}
