/*
 * Supplies the certificate that the OPC UA server presents, and creates it on first use.
 * GetCertificate first gets a root certificate from the local machine's Root store, then a server
 * certificate from the local machine's "UA Applications" store. Each one is looked up by name.
 * When the lookup fails, the certificate is built with the certificate builder and installed into
 * that store, so later calls find it. The root comes first because it is passed as the issuer of
 * the server certificate. Any failure is logged and rethrown to the caller.
 */
using System;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;

using CertifTest;
using Org.BouncyCastle.Asn1.X509;

namespace ch.AlraBex.Lantaria.Server.DataServers.OpcUa
{
    public static class OpcUaCertificateHelper
    {
        private const string UA_STORE_NAME = "UA Applications";
        private const string CERTIFICATE_AUTHORITY_NAME = "CN=Cymedor";
        private const string CERTIFICATE_NAME = "Cymedor";
        private const string SERVER_NAME_FORMAT = "CN={0}";
        private const string CERTIFICATE_AUTHORITY_FRIENDLY_NAME = "Cymedor";

        /// <summary>
        /// Key usages given to the server certificate; the root certificate gets only certificate
        /// signing.
        /// </summary>
        private static readonly KeyUsage OPC_UA_KEY_USAGE = new KeyUsage(KeyUsage.DataEncipherment | KeyUsage.DigitalSignature | KeyUsage.KeyCertSign | KeyUsage.KeyEncipherment | KeyUsage.NonRepudiation);
        /// <summary>
        /// Lets the server certificate authenticate in both the server role and the client role.
        /// </summary>
        private static readonly ExtendedKeyUsage EXTENDED_KEY_USAGE = new ExtendedKeyUsage(KeyPurposeID.IdKPServerAuth, KeyPurposeID.IdKPClientAuth);
        private static readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static X509Certificate2 GetCertificate(string serverInstanceName, string serviceUri)
        {
            try
            {
                X509Certificate2 caCertificate = GetOrCreateRootCertificate();
                return GetOrCreateServerCertificate(caCertificate, serverInstanceName, serviceUri);
            }
            catch (Exception ex)
            {
                _logger.Error("An error occurred while generating the Certificate file.", ex);
                // The rethrow keeps the original stack trace, so the caller (the data server
                // constructor) fails as well.
                throw;
            }
        }

        private static X509Certificate2 GetOrCreateServerCertificate(X509Certificate2 caCertificate, string serverInstanceName, string serviceUri)
        {
            X509Store store = new X509Store("UA Applications", StoreLocation.LocalMachine);

            // The instance name is both the lookup key here and the friendly name given to a new
            // certificate, so a certificate created on one run is found under the same name on the
            // next.
            if (!store.TryGetCertificate(serverInstanceName, out X509Certificate2 serverCertificate))
            {
                _logger.Debug("Generating OPC UA Server Certificate for the OPC UA Server extension.");

                // The subject is CN=<instance>, so instance Main gives CN=Main. The service URI
                // passed in is the application URI that the data server builds, so the certificate
                // and the server agree on it.
                serverCertificate = new X509CertificateBuilder
                {
                    SubjectName = string.Format(SERVER_NAME_FORMAT, serverInstanceName),
                    Issuer = caCertificate,
                    KeyUsages = OPC_UA_KEY_USAGE,
                    ExtendedKeyUsages = EXTENDED_KEY_USAGE,
                    FriendlyName = serverInstanceName,
                    ServiceUri = serviceUri
                }.Build();

                serverCertificate.InstallIntoStore(store);

                _logger.Information($"OPC UA Server Certificate [{serverCertificate.SubjectName}] with thumbprint {serverCertificate.Thumbprint} installed into store 'UA Application'.");
            }

            return serverCertificate;
        }

        private static X509Certificate2 GetOrCreateRootCertificate()
        {
            X509Store store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);

            if (!store.TryGetCertificate(CERTIFICATE_NAME, out X509Certificate2 caCertificate))
            {
                _logger.Debug("Generating Root Certificate for the OPC UA Server extension.");

                // The root has no issuer set and carries only the certificate-signing key usage,
                // so it serves to sign the server certificates built above.
                caCertificate = new X509CertificateBuilder
                {
                    SubjectName = CERTIFICATE_AUTHORITY_NAME,
                    FriendlyName = "Cymedor",
                    KeyUsages = new KeyUsage(KeyUsage.KeyCertSign)
                }.Build();

                caCertificate.InstallIntoStore(store);
                _logger.Information("Root Certificate installed into store 'Root' with thumbprint " + caCertificate.Thumbprint);
            }

            return caCertificate;
        }
    }
}
