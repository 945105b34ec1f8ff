/*
 * Wraps an OPC UA server, built over a configuration root node and a data provider, together with
 * the application configuration it runs with. The constructor activates the library license first,
 * then creates the server and builds and validates its configuration from the given certificate
 * and application URI. Start runs the server with that configuration and then registers it with a
 * discovery server, and Dispose stops it. The configuration offers one localhost endpoint for the
 * given port and server name, three security policies, anonymous user tokens and raised transport
 * quotas.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.OpcUa.Server.DataServer.OpcUa;
using Opc.Ua;
using Opc.Ua.Server;
using Calrito.Opc.Ua.Server;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace ch.AlraBex.Lantaria.OpcUa.Server.DataServer
{
    internal class DataServerComponent : IDisposable
    {
        private readonly string _serverName;
        private readonly ushort _tcpPort;
        private readonly OpcUaServer _server;
        private readonly ApplicationConfiguration _applicationConfiguration;

        /// <summary>
        /// Turns each configured base address string into an absolute Uri; a malformed address
        /// throws when the sequence is enumerated.
        /// </summary>
        public IEnumerable<Uri> Endpoints => _server.Configuration.ServerConfiguration.BaseAddresses.Select(a => new Uri(a, UriKind.Absolute));

        private const string CALRITO_LICENSE = "<CALRITO_LICENSE_KEY>";

		public DataServerComponent(
            IConfigurationRootNode rootNode,
            string serverName,
            ushort tcpPort,
            IOpcUaDataProvider dataProvider,
            X509Certificate2 certificate,
            string applicationUri)
        {
            _serverName = serverName;
            _tcpPort = tcpPort;

            // License activation runs before the server is created, so an unexpected status throws
            // here and ends construction.
            ActivateLicense();

            _server = new OpcUaServer(rootNode, dataProvider);
            _applicationConfiguration = LoadApplicationConfiguration(applicationUri, certificate);
        }

        public void Start()
        {
            // Blocks until the start task ends, and exceptions surface wrapped in an
            // AggregateException.
            _server.Start(_applicationConfiguration).Wait();

            // Registration is attempted only after the server has started.
            _server.RegisterWithDiscoveryServer();
        }

        public void Stop()
        {
            _server.Stop();
        }

        public void Dispose()
        {
            // Dispose does nothing beyond stopping the server.
            Stop();
        }

        private ApplicationConfiguration LoadApplicationConfiguration(string applicationUri ,X509Certificate2 certificate)
        {
            var applicationConfiguration = new ApplicationConfiguration();
            applicationConfiguration.ApplicationName = _serverName;
            applicationConfiguration.ApplicationUri = applicationUri;
            applicationConfiguration.ProductUri = "https://AlraBex.example";
            applicationConfiguration.ApplicationType = Opc.Ua.ApplicationType.Server;
            applicationConfiguration.SecurityConfiguration = new SecurityConfiguration();

            // Untrusted client certificates are not accepted automatically; trust comes from the
            // trusted peer store set below.
            applicationConfiguration.SecurityConfiguration.AutoAcceptUntrustedCertificates = false;

            applicationConfiguration.SecurityConfiguration.ApplicationCertificate = new CertificateIdentifier(certificate);

            // The server's own certificate is added to its trusted store.
            applicationConfiguration.SecurityConfiguration.AddAppCertToTrustedStore = true;
            applicationConfiguration.SecurityConfiguration.RejectedCertificateStore = new Opc.Ua.CertificateStoreIdentifier();
            applicationConfiguration.SecurityConfiguration.TrustedPeerCertificates = new Opc.Ua.CertificateTrustList()
            {
                StoreType = "Directory",
                StorePath = "%CommonApplicationData%/OPC Foundation/CertificateStores/UA Applications"
            };

            applicationConfiguration.ServerConfiguration = new ServerConfiguration();

            applicationConfiguration.ServerConfiguration.BaseAddresses.Add($"opc.tcp://localhost:{_tcpPort}/{_serverName}");
			applicationConfiguration.ServerConfiguration.SecurityPolicies = new ServerSecurityPolicyCollection();
			// Clients can choose no security, signing only, or signing and encryption, the last
			// two with Basic256Sha256.
			applicationConfiguration.ServerConfiguration.SecurityPolicies.Add(new ServerSecurityPolicy { SecurityMode = MessageSecurityMode.None, SecurityPolicyUri = SecurityPolicies.None});
			applicationConfiguration.ServerConfiguration.SecurityPolicies.Add(new ServerSecurityPolicy { SecurityMode = MessageSecurityMode.Sign, SecurityPolicyUri = SecurityPolicies.Basic256Sha256 });
			applicationConfiguration.ServerConfiguration.SecurityPolicies.Add(new ServerSecurityPolicy { SecurityMode = MessageSecurityMode.SignAndEncrypt, SecurityPolicyUri = SecurityPolicies.Basic256Sha256 });
			applicationConfiguration.ServerConfiguration.UserTokenPolicies = new Opc.Ua.UserTokenPolicyCollection();
            applicationConfiguration.ServerConfiguration.UserTokenPolicies.Add(new Opc.Ua.UserTokenPolicy(Opc.Ua.UserTokenType.Anonymous));

            applicationConfiguration.TransportQuotas = new TransportQuotas
            {
                OperationTimeout = 600000,
                MaxStringLength = 1048576 * 50,
                MaxByteStringLength = 1048576 * 50,
                MaxArrayLength = 1048576 * 50,
                MaxMessageSize = 1048576 * 50,
                MaxBufferSize = 1048576 * 50,
                ChannelLifetime = 300000,
                SecurityTokenLifetime = 3600000
            };

            // Validation runs inside the constructor, and Wait makes a failure throw from there.
            applicationConfiguration.Validate(Opc.Ua.ApplicationType.Server).Wait();

            return applicationConfiguration;
        }

		private void ActivateLicense()
		{
		    var status = License.ActivateLicense(LicenseFeature.OpcServer, CALRITO_LICENSE);
			// The two time-change statuses are only logged and construction goes on; COCLicensed
			// returns silently; any other status falls through to the exception.
			switch (status)
			{
				case LicensingStatus.COCUnlicensedCenturyChange:
					_logger.Error("The time change overstepped the century limit - the platform license is locked. Unlocking requires a platform license update.", Array.Empty<object>());
					return;
				case LicensingStatus.COCUnlicensedTimeChange:
					_logger.Error("The time of the system clock is tampered with, this will cause the platform license to be locked. Please set back the time and restart to unlock the platform license.", Array.Empty<object>());
					return;
				case LicensingStatus.COCLicensed:
					return;
			}
			throw new ArgumentOutOfRangeException();
		}

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DataServerComponent));
    }
}
