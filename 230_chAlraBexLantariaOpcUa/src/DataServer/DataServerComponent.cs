/*
 * Hosts an OPC UA server over a configuration tree and a data provider. The constructor activates
 * the server license, creates the server, and builds a validated application configuration with
 * the given certificate, one localhost endpoint, three security policies and anonymous logon.
 * Start runs the server with that configuration and then registers it with a discovery server,
 * blocking on each step; Stop and Dispose shut it down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using Opc.Ua;
using Opc.Ua.Server;
using Calrito.Opc.Ua.Server;

namespace ch.AlraBex.Lantaria.OpcUa.DataServer
{
  public class DataServerComponent : IDisposable
  {
    #region Fields

    /// <summary>
    /// Used both as the application name and as the endpoint path.
    /// </summary>
    private readonly string _serverName;
    private readonly ushort _tcpPort;

    private readonly OpcUaServer _server;

    private readonly ApplicationConfiguration _applicationConfiguration;

    private const string CALRITO_LICENSE = "<CALRITO_LICENSE_KEY>";

    private static readonly Logger _logger = LoggerProvider.GetLogger("DataServerComponent");

    #endregion

    #region Properties

    /// <summary>
    /// Each configured base address is parsed as an absolute URI, so a malformed address throws
    /// when enumerated.
    /// </summary>
    public IEnumerable<Uri> Endpoints
    {
      get
      {
        return _server.Configuration.ServerConfiguration.BaseAddresses
                    .Select(a => new Uri(a, UriKind.Absolute));
      }
    }

    #endregion

    #region Ctor

    public DataServerComponent(
      IConfigurationRootNode rootNode,
      string serverName,
      ushort tcpPort,
      IOpcUaDataProvider dataProvider,
      System.Security.Cryptography.X509Certificates.X509Certificate2 certificate,
      string applicationUri)
    {
      _serverName = serverName;
      _tcpPort = tcpPort;

      // Runs before the server is created; an invalid license is only logged and construction goes
      // on.
      ActivateLicense();

      _server = new OpcUaServer(rootNode, dataProvider);

      _applicationConfiguration = LoadApplicationConfiguration(applicationUri, certificate);
    }

    #endregion

    #region Methods

    public void Start()
    {
      // Wait blocks until each step finishes, so failures surface here as an AggregateException;
      // registration only happens after a successful start.
      _server.Start(_applicationConfiguration).Wait();

      _server.RegisterWithDiscoveryServer().Wait();
    }

    public void Stop()
    {
      _server.Stop();
    }

    private ApplicationConfiguration LoadApplicationConfiguration(string applicationUri,
      System.Security.Cryptography.X509Certificates.X509Certificate2 certificate)
    {
      // Untrusted client certificates are not auto-accepted, and the server's own certificate is
      // added to its trusted store.
      var config = new ApplicationConfiguration
      {
        ApplicationName = _serverName,
        ApplicationUri = applicationUri,
        ProductUri = "urn:AlraBex.ch:OPCUAServer",
        ApplicationType = ApplicationType.Server,
        SecurityConfiguration = new SecurityConfiguration()
        {
          AutoAcceptUntrustedCertificates = false,
          ApplicationCertificate = new CertificateIdentifier(certificate),
          AddAppCertToTrustedStore = true,
          RejectedCertificateStore = new CertificateStoreIdentifier()
        },
        ServerConfiguration = new ServerConfiguration()
      };

      config.ServerConfiguration.BaseAddresses.Add($"opc.tcp://localhost:{_tcpPort}/{_serverName}");

      // Clients may connect unsecured, signed, or signed and encrypted with Basic256Sha256.
      config.ServerConfiguration.SecurityPolicies = new ServerSecurityPolicyCollection
                                                    {
                                                    new ServerSecurityPolicy {SecurityMode = MessageSecurityMode.None, SecurityPolicyUri = SecurityPolicies.None},
                                                    new ServerSecurityPolicy {SecurityMode = MessageSecurityMode.Sign, SecurityPolicyUri = SecurityPolicies.Basic256Sha256},
                                                    new ServerSecurityPolicy {SecurityMode = MessageSecurityMode.SignAndEncrypt, SecurityPolicyUri = SecurityPolicies.Basic256Sha256}
                                                    };
      // Anonymous is the only user token type offered.
      config.ServerConfiguration.UserTokenPolicies = new UserTokenPolicyCollection()
      {
        new UserTokenPolicy(){TokenType= UserTokenType.Anonymous}
      };
      // Times are in milliseconds: 600000 gives a ten-minute operation timeout, 300000 a
      // five-minute channel lifetime and 3600000 a one-hour token lifetime; 52428800 is 50 MiB for
      // each size limit.
      config.TransportQuotas = new TransportQuotas
      {
                                                      OperationTimeout = 600000,
                                                      MaxStringLength = 52428800,
                                                      MaxByteStringLength = 52428800,
                                                      MaxArrayLength = 52428800,
                                                      MaxMessageSize = 52428800,
                                                      MaxBufferSize = 52428800,
                                                      ChannelLifetime = 300000,
                                                      SecurityTokenLifetime = 3600000
                                                      };

      // Validates the configuration for server use and blocks until done, so an invalid
      // configuration fails the constructor.
      config.Validate(ApplicationType.Server).Wait();

      return config;
    }

    private void ActivateLicense()
    {
      // A failed activation is logged as an error and returns without throwing.
      if (!License.ActivateLicense(LicenseFeature.Server, CALRITO_LICENSE))
        _logger.Error("The license for the OPC UA DataServer is invalid");
    }

    #endregion

    #region IDisposable

    public void Dispose()
    {
      // Disposing only stops the server.
      Stop();
    }

    #endregion
  }
}
