/*
 * Supplies the X509 certificate an OPC UA server presents, reusing certificates found in the local
 * machine stores and creating any that are missing. GetCertificate first gets a root certificate
 * from the Root store, then a server certificate from the My store, looked up by the server
 * instance name. If no server certificate is found, a new one is built with the root as issuer,
 * the OPC UA key usages and the service URI, and then installed. Any failure is logged and
 * rethrown.
 */
using Org.BouncyCastle.Asn1.X509;
using System;
using System.Security.Cryptography.X509Certificates;

namespace ch.AlraBex.Lantaria.OpcUa.DataServer
{
	internal static class OpcUaCertificateHelper
	{
		private const string UA_STORE_NAME = "UA Applications";
		private const string CERTIFICATE_AUTHORITY_NAME = "CN=Cymedor";
		private const string CERTIFICATE_NAME = "Cymedor";

		/// <summary>
		/// Applied to server certificates only; the root certificate is built with KeyCertSign
		/// alone.
		/// </summary>
		private static readonly KeyUsage OPC_UA_KEY_USAGE =
			new KeyUsage(
				KeyUsage.DigitalSignature
				| KeyUsage.DataEncipherment
				| KeyUsage.KeyEncipherment
				| KeyUsage.NonRepudiation
				| KeyUsage.KeyCertSign);

		/// <summary>
		/// Makes server certificates valid for both server and client authentication.
		/// </summary>
		private static readonly ExtendedKeyUsage EXTENDED_KEY_USAGE =
			new ExtendedKeyUsage(
				KeyPurposeID.IdKPServerAuth,
				KeyPurposeID.IdKPClientAuth);

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcUaCertificateHelper));

		public static X509Certificate2 GetCertificate(string serverInstanceName, string serviceUri)
		{
			try
			{
				// The root is needed first because it is the issuer of any server certificate
				// created below.
				var issuerCertificate = GetOrCreateRootCertificate();
				return GetOrCreateServerCertificate(issuerCertificate, serverInstanceName, serviceUri);
			}
			catch (Exception ex)
			{
				_logger.Error("Unable to get or create certificate", ex);
				// A bare throw keeps the stack trace, so the OpcUaDataServer constructor fails
				// with the original exception.
				throw;
			}
		}

		private const string SERVER_NAME_FORMAT = "CN={0}";

		private static X509Certificate2 GetOrCreateServerCertificate(X509Certificate2 caCertificate, string serverInstanceName, string serviceUri)
		{
			var store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
			// The search key is the bare instance name, while a new certificate's subject gets the
			// CN= prefix; for example, instance Plant1 yields subject CN=Plant1.
			if (!store.TryGetCertificate(serverInstanceName, out X509Certificate2 serverCertificate))
			{
				_logger.Debug("Couldn't find corresponding server certificate, create a new one", Array.Empty<object>());
				serverCertificate = new X509CertificateBuilder()
				{
					SubjectName = string.Format(SERVER_NAME_FORMAT, serverInstanceName),
					Issuer = caCertificate,
					KeyUsages = OPC_UA_KEY_USAGE,
					ExtendedKeyUsages = EXTENDED_KEY_USAGE,
					ServiceUri = serviceUri
				}.Build();

				// Installing it lets later calls find this certificate instead of building another
				// one.
				store.InstallIntoStore(serverCertificate);

				_logger.Information($"Created server certificate for {serverCertificate.SubjectName.Name} with identifier {serverCertificate.Thumbprint}");
			}

			return serverCertificate;
		}

		private static X509Certificate2 GetOrCreateRootCertificate()
		{
			var store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
			if (!store.TryGetCertificate("CN=Cymedor", out X509Certificate2 certificate))
			{
				_logger.Debug("No root certificate defined, create a new certificate and add it to the ROOT store", Array.Empty<object>());

				// No Issuer is set and KeyCertSign is the only usage, so this certificate serves
				// to sign server certificates.
				certificate = new X509CertificateBuilder()
				{
					SubjectName = CERTIFICATE_NAME,
					KeyUsages = new KeyUsage(KeyUsage.KeyCertSign)
				}.Build();

				store.InstallIntoStore(certificate);

				_logger.Information($"Created root certificate with identifier {certificate.Thumbprint}");
			}
			return certificate;
		}
	}
}
