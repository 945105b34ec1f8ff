// Stands in for the certificate builder library that creates CA-signed X.509 certificates and finds or installs them in a store.
using System;
using System.Collections.Generic;
using System.IO;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities;
using Org.BouncyCastle.X509;
using BcX509Certificate = Org.BouncyCastle.X509.X509Certificate;

namespace System.Security.Cryptography.X509Certificates
{
	public class X509CertificateBuilder
	{
		private const int KEY_SIZE = 2048;

		private const string SIGNATURE_ALGORITHM = "SHA256WithRSA";

		public string SubjectName { get; set; }

		public X509Certificate2 Issuer { get; set; }

		public KeyUsage KeyUsages { get; set; }

		public ExtendedKeyUsage ExtendedKeyUsages { get; set; }

		public string ServiceUri { get; set; }

		public int ValidityInYears { get; set; } = 10;

		public X509Certificate2 Build()
		{
			if (string.IsNullOrEmpty(SubjectName))
			{
				throw new InvalidOperationException("SubjectName is not set");
			}
			SecureRandom random = new SecureRandom();
			RsaKeyPairGenerator keyPairGenerator = new RsaKeyPairGenerator();
			keyPairGenerator.Init(new KeyGenerationParameters(random, KEY_SIZE));
			AsymmetricCipherKeyPair subjectKeyPair = keyPairGenerator.GenerateKeyPair();
			X509Name subject = new X509Name(SubjectName.Contains("=") ? SubjectName : "CN=" + SubjectName);
			X509Name issuer = subject;
			AsymmetricKeyParameter signingKey = subjectKeyPair.Private;
			if (Issuer != null)
			{
				if (!Issuer.HasPrivateKey)
				{
					throw new ArgumentException("The issuer certificate has no private key", nameof(Issuer));
				}
				issuer = DotNetUtilities.FromX509Certificate(Issuer).SubjectDN;
				signingKey = DotNetUtilities.GetKeyPair(Issuer.PrivateKey).Private;
			}
			X509V3CertificateGenerator generator = new X509V3CertificateGenerator();
			generator.SetSerialNumber(BigIntegers.CreateRandomInRange(BigInteger.One, BigInteger.ValueOf(long.MaxValue), random));
			generator.SetIssuerDN(issuer);
			generator.SetSubjectDN(subject);
			generator.SetNotBefore(DateTime.UtcNow.Date.AddDays(-1));
			generator.SetNotAfter(DateTime.UtcNow.Date.AddYears(ValidityInYears));
			generator.SetPublicKey(subjectKeyPair.Public);
			bool isCertificateAuthority = Issuer == null || (KeyUsages != null && (KeyUsages.IntValue & KeyUsage.KeyCertSign) != 0);
			generator.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(isCertificateAuthority));
			if (KeyUsages != null)
			{
				generator.AddExtension(X509Extensions.KeyUsage, true, KeyUsages);
			}
			if (ExtendedKeyUsages != null)
			{
				generator.AddExtension(X509Extensions.ExtendedKeyUsage, false, ExtendedKeyUsages);
			}
			List<Asn1Encodable> alternativeNames = new List<Asn1Encodable>();
			if (!string.IsNullOrEmpty(ServiceUri))
			{
				alternativeNames.Add(new GeneralName(GeneralName.UniformResourceIdentifier, ServiceUri));
			}
			string commonName = GetCommonName(subject);
			if (!string.IsNullOrEmpty(commonName))
			{
				alternativeNames.Add(new GeneralName(GeneralName.DnsName, commonName));
			}
			if (alternativeNames.Count > 0)
			{
				generator.AddExtension(X509Extensions.SubjectAlternativeName, false, new DerSequence(alternativeNames.ToArray()));
			}
			BcX509Certificate certificate = generator.Generate(new Asn1SignatureFactory(SIGNATURE_ALGORITHM, signingKey, random));
			return ToX509Certificate2(certificate, subjectKeyPair.Private, random);
		}

		private static string GetCommonName(X509Name name)
		{
			IList<string> values = name.GetValueList(X509Name.CN);
			return values.Count > 0 ? values[0] : null;
		}

		private static X509Certificate2 ToX509Certificate2(BcX509Certificate certificate, AsymmetricKeyParameter privateKey, SecureRandom random)
		{
			string alias = certificate.SubjectDN.ToString();
			Pkcs12Store store = new Pkcs12StoreBuilder().Build();
			X509CertificateEntry certificateEntry = new X509CertificateEntry(certificate);
			store.SetCertificateEntry(alias, certificateEntry);
			store.SetKeyEntry(alias, new AsymmetricKeyEntry(privateKey), new[] { certificateEntry });
			using (MemoryStream stream = new MemoryStream())
			{
				store.Save(stream, new char[0], random);
				return new X509Certificate2(stream.ToArray(), string.Empty, X509KeyStorageFlags.Exportable);
			}
		}
	}

	public static class X509StoreExtensions
	{
		public static bool TryGetCertificate(this X509Store store, string subjectName, out X509Certificate2 certificate)
		{
			store.Open(OpenFlags.ReadOnly);
			try
			{
				string name = subjectName.Contains("=") ? subjectName : "CN=" + subjectName;
				foreach (X509Certificate2 candidate in store.Certificates)
				{
					if (string.Equals(candidate.SubjectName.Name, name, StringComparison.OrdinalIgnoreCase) && candidate.HasPrivateKey && candidate.NotAfter > DateTime.Now)
					{
						certificate = candidate;
						return true;
					}
				}
				certificate = null;
				return false;
			}
			finally
			{
				store.Close();
			}
		}

		public static void InstallIntoStore(this X509Store store, X509Certificate2 certificate)
		{
			store.Open(OpenFlags.ReadWrite);
			try
			{
				store.Add(certificate);
			}
			finally
			{
				store.Close();
			}
		}
	}
}
