// Stands in for the OPC UA stack's application configuration and security settings (ApplicationConfiguration, SecurityConfiguration, UserIdentity).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Xml;

namespace Opc.Ua
{
	public enum ApplicationType
	{
		Server = 0,
		Client = 1,
		ClientAndServer = 2,
		DiscoveryServer = 3
	}

	public enum MessageSecurityMode
	{
		Invalid = 0,
		None = 1,
		Sign = 2,
		SignAndEncrypt = 3
	}

	public enum UserTokenType
	{
		Anonymous = 0,
		UserName = 1,
		Certificate = 2,
		IssuedToken = 3
	}

	public static class CertificateStoreType
	{
		public const string Directory = "Directory";

		public const string X509Store = "X509Store";
	}

	public class StringCollection : List<string>
	{
		public StringCollection()
		{
		}

		public StringCollection(IEnumerable<string> collection)
			: base(collection)
		{
		}
	}

	public class UInt32Collection : List<uint>
	{
		public UInt32Collection()
		{
		}

		public UInt32Collection(IEnumerable<uint> collection)
			: base(collection)
		{
		}
	}

	public class ServerSecurityPolicy
	{
		public MessageSecurityMode SecurityMode { get; set; }

		public string SecurityPolicyUri { get; set; }
	}

	public class ServerSecurityPolicyCollection : List<ServerSecurityPolicy>
	{
	}

	public class UserTokenPolicy
	{
		public string PolicyId { get; set; }

		public UserTokenType TokenType { get; set; }

		public string SecurityPolicyUri { get; set; }

		public UserTokenPolicy()
		{
		}

		public UserTokenPolicy(UserTokenType tokenType)
		{
			TokenType = tokenType;
		}
	}

	public class UserTokenPolicyCollection : List<UserTokenPolicy>
	{
	}

	public class CertificateStoreIdentifier
	{
		public string StoreType { get; set; }

		public string StorePath { get; set; }
	}

	public class CertificateTrustList : CertificateStoreIdentifier
	{
		public List<CertificateIdentifier> TrustedCertificates { get; set; } = new List<CertificateIdentifier>();
	}

	public class CertificateIdentifier
	{
		public string StoreType { get; set; }

		public string StorePath { get; set; }

		public string SubjectName { get; set; }

		public string Thumbprint { get; set; }

		public X509Certificate2 Certificate { get; set; }

		public CertificateIdentifier()
		{
		}

		public CertificateIdentifier(X509Certificate2 certificate)
		{
			Certificate = certificate;
			if (certificate != null)
			{
				SubjectName = certificate.Subject;
				Thumbprint = certificate.Thumbprint;
			}
		}

		public Task<X509Certificate2> Find(bool needPrivateKey)
		{
			return Task.FromResult(Certificate);
		}
	}

	public class SecurityConfiguration
	{
		public CertificateIdentifier ApplicationCertificate { get; set; }

		public CertificateTrustList TrustedIssuerCertificates { get; set; } = new CertificateTrustList();

		public CertificateTrustList TrustedPeerCertificates { get; set; } = new CertificateTrustList();

		public CertificateTrustList UserIssuerCertificates { get; set; }

		public CertificateTrustList TrustedUserCertificates { get; set; }

		public CertificateStoreIdentifier RejectedCertificateStore { get; set; }

		public bool AutoAcceptUntrustedCertificates { get; set; }

		public bool AddAppCertToTrustedStore { get; set; }

		public bool RejectSHA1SignedCertificates { get; set; } = true;

		public ushort MinimumCertificateKeySize { get; set; } = 2048;
	}

	public class ReverseConnectClient
	{
		public string EndpointUrl { get; set; }

		public int Timeout { get; set; }

		public int MaxSessionCount { get; set; }

		public bool Enabled { get; set; } = true;
	}

	public class ReverseConnectClientCollection : List<ReverseConnectClient>
	{
	}

	public class ReverseConnectServerConfiguration
	{
		public ReverseConnectClientCollection Clients { get; set; } = new ReverseConnectClientCollection();

		public int ConnectInterval { get; set; } = 15000;

		public int ConnectTimeout { get; set; } = 30000;

		public int RejectTimeout { get; set; } = 60000;
	}

	public class ServerConfiguration
	{
		public StringCollection BaseAddresses { get; set; } = new StringCollection();

		public ServerSecurityPolicyCollection SecurityPolicies { get; set; } = new ServerSecurityPolicyCollection();

		public UserTokenPolicyCollection UserTokenPolicies { get; set; } = new UserTokenPolicyCollection();

		public ReverseConnectServerConfiguration ReverseConnect { get; set; }

		public int MinRequestThreadCount { get; set; } = 5;

		public int MaxRequestThreadCount { get; set; } = 100;

		public int MaxSessionCount { get; set; } = 100;

		public int MaxSubscriptionCount { get; set; } = 100;

		public int MinPublishingInterval { get; set; } = 100;

		public int MinSamplingInterval { get; set; } = 100;
	}

	public class ClientConfiguration
	{
		public int DefaultSessionTimeout { get; set; } = 60000;

		public int MinSubscriptionLifetime { get; set; } = 10000;
	}

	public class TransportQuotas
	{
		public int OperationTimeout { get; set; } = 120000;

		public int MaxStringLength { get; set; } = 1048576;

		public int MaxByteStringLength { get; set; } = 1048576;

		public int MaxArrayLength { get; set; } = 65535;

		public int MaxMessageSize { get; set; } = 4194304;

		public int MaxBufferSize { get; set; } = 65535;

		public int ChannelLifetime { get; set; } = 600000;

		public int SecurityTokenLifetime { get; set; } = 3600000;
	}

	public class TransportConfiguration
	{
		public string UriScheme { get; set; }

		public string TypeName { get; set; }
	}

	public class TransportConfigurationCollection : List<TransportConfiguration>
	{
	}

	public class TraceConfiguration
	{
		public string OutputFilePath { get; set; }

		public bool DeleteOnLoad { get; set; }

		public int TraceMasks { get; set; }

		public void ApplySettings()
		{
			string path = Utils.ReplaceSpecialFolderNames(OutputFilePath);
			if (DeleteOnLoad && !string.IsNullOrEmpty(path) && File.Exists(path))
			{
				File.Delete(path);
			}
			Utils.SetTraceOutput(path, TraceMasks);
		}
	}

	public class ApplicationConfiguration
	{
		public string ApplicationName { get; set; }

		public string ApplicationUri { get; set; }

		public string ProductUri { get; set; }

		public ApplicationType ApplicationType { get; set; }

		public SecurityConfiguration SecurityConfiguration { get; set; } = new SecurityConfiguration();

		public TransportConfigurationCollection TransportConfigurations { get; set; } = new TransportConfigurationCollection();

		public TransportQuotas TransportQuotas { get; set; } = new TransportQuotas();

		public ServerConfiguration ServerConfiguration { get; set; }

		public ClientConfiguration ClientConfiguration { get; set; }

		public TraceConfiguration TraceConfiguration { get; set; }

		public string SourceFilePath { get; set; }

		public List<XmlElement> Extensions { get; set; } = new List<XmlElement>();

		public CertificateValidator CertificateValidator { get; set; } = new CertificateValidator();

		public static Task<ApplicationConfiguration> Load(FileInfo file, ApplicationType applicationType, Type systemType)
		{
			if (file == null || !file.Exists)
			{
				throw new ServiceResultException(StatusCodes.BadConfigurationError, "Configuration file does not exist: " + file?.FullName);
			}
			XmlDocument document = new XmlDocument();
			document.Load(file.FullName);
			ApplicationConfiguration configuration = new ApplicationConfiguration
			{
				ApplicationType = applicationType,
				SourceFilePath = file.FullName
			};
			XmlElement root = document.DocumentElement;
			foreach (XmlNode node in root.ChildNodes)
			{
				if (!(node is XmlElement element))
				{
					continue;
				}
				switch (element.LocalName)
				{
				case "ApplicationName":
					configuration.ApplicationName = element.InnerText;
					break;
				case "ApplicationUri":
					configuration.ApplicationUri = element.InnerText;
					break;
				case "ProductUri":
					configuration.ProductUri = element.InnerText;
					break;
				case "ServerConfiguration":
					configuration.ServerConfiguration = new ServerConfiguration();
					foreach (XmlElement address in element.GetElementsByTagName("*").OfType<XmlElement>().Where(e => e.ParentNode is XmlElement p && p.LocalName == "BaseAddresses"))
					{
						configuration.ServerConfiguration.BaseAddresses.Add(address.InnerText);
					}
					break;
				case "Extensions":
					foreach (XmlNode extension in element.ChildNodes)
					{
						if (extension is XmlElement extensionElement)
						{
							configuration.Extensions.Add(extensionElement);
						}
					}
					break;
				}
			}
			return Task.FromResult(configuration);
		}

		public T ParseExtension<T>()
		{
			return ParseExtension<T>(null);
		}

		public T ParseExtension<T>(XmlQualifiedName elementName)
		{
			string name = elementName?.Name ?? typeof(T).Name;
			foreach (XmlElement element in Extensions)
			{
				if (element.LocalName != name)
				{
					continue;
				}
				DataContractSerializer serializer = elementName == null ? new DataContractSerializer(typeof(T)) : new DataContractSerializer(typeof(T), elementName.Name, elementName.Namespace);
				using (XmlNodeReader reader = new XmlNodeReader(element))
				{
					return (T)serializer.ReadObject(reader);
				}
			}
			return default(T);
		}

		public void UpdateExtension<T>(XmlQualifiedName elementName, object value)
		{
			string name = elementName?.Name ?? typeof(T).Name;
			Extensions.RemoveAll(e => e.LocalName == name);
			if (value == null)
			{
				return;
			}
			DataContractSerializer serializer = elementName == null ? new DataContractSerializer(typeof(T)) : new DataContractSerializer(typeof(T), elementName.Name, elementName.Namespace);
			XmlDocument document = new XmlDocument();
			using (XmlWriter writer = document.CreateNavigator().AppendChild())
			{
				serializer.WriteObject(writer, value);
			}
			Extensions.Add(document.DocumentElement);
		}

		public Task Validate(ApplicationType applicationType)
		{
			if (string.IsNullOrEmpty(ApplicationName))
			{
				throw new ServiceResultException(StatusCodes.BadConfigurationError, "ApplicationName must be specified.");
			}
			if (SecurityConfiguration == null)
			{
				throw new ServiceResultException(StatusCodes.BadConfigurationError, "SecurityConfiguration must be specified.");
			}
			if ((applicationType == ApplicationType.Server || applicationType == ApplicationType.ClientAndServer) && ServerConfiguration == null)
			{
				throw new ServiceResultException(StatusCodes.BadConfigurationError, "ServerConfiguration must be specified.");
			}
			if (string.IsNullOrEmpty(ApplicationUri))
			{
				ApplicationUri = "urn:" + System.Net.Dns.GetHostName() + ":" + ApplicationName;
			}
			if (ClientConfiguration == null && applicationType != ApplicationType.Server)
			{
				ClientConfiguration = new ClientConfiguration();
			}
			return Task.CompletedTask;
		}
	}

	public class CertificateValidationEventArgs : EventArgs
	{
		public ServiceResult Error { get; }

		public X509Certificate2 Certificate { get; }

		public bool Accept { get; set; }

		public CertificateValidationEventArgs(ServiceResult error, X509Certificate2 certificate)
		{
			Error = error;
			Certificate = certificate;
		}
	}

	public delegate void CertificateValidationEventHandler(CertificateValidator sender, CertificateValidationEventArgs e);

	public class CertificateValidator
	{
		public bool AutoAcceptUntrustedCertificates { get; set; }

		public event CertificateValidationEventHandler CertificateValidation;

		public virtual void Validate(X509Certificate2 certificate)
		{
			if (certificate == null)
			{
				throw new ServiceResultException(StatusCodes.BadCertificateInvalid, "Certificate is missing.");
			}
			DateTime now = DateTime.Now;
			if (now < certificate.NotBefore || now > certificate.NotAfter)
			{
				ServiceResult error = new ServiceResult(StatusCodes.BadCertificateTimeInvalid);
				CertificateValidationEventArgs args = new CertificateValidationEventArgs(error, certificate);
				CertificateValidation?.Invoke(this, args);
				if (!args.Accept && !AutoAcceptUntrustedCertificates)
				{
					throw new ServiceResultException(error);
				}
			}
		}

		public static void ValidateDomains(X509Certificate2 certificate, Uri endpointUrl)
		{
		}

		private CertificateTrustList _issuerStore;

		private CertificateTrustList _trustedStore;

		private CertificateStoreIdentifier _rejectedStore;

		public Task Update(SecurityConfiguration configuration)
		{
			AutoAcceptUntrustedCertificates = configuration?.AutoAcceptUntrustedCertificates ?? false;
			return Task.CompletedTask;
		}

		public void Update(CertificateTrustList issuerStore, CertificateTrustList trustedStore, CertificateStoreIdentifier rejectedCertificateStore)
		{
			_issuerStore = issuerStore;
			_trustedStore = trustedStore;
			_rejectedStore = rejectedCertificateStore;
		}
	}

	public abstract class UserIdentityToken
	{
		public string PolicyId { get; set; }
	}

	public class AnonymousIdentityToken : UserIdentityToken
	{
	}

	public class UserNameIdentityToken : UserIdentityToken
	{
		public string UserName { get; set; }

		public byte[] Password { get; set; }

		public string DecryptedPassword { get; set; }

		public string EncryptionAlgorithm { get; set; }
	}

	public class X509IdentityToken : UserIdentityToken
	{
		public byte[] CertificateData { get; set; }

		public X509Certificate2 Certificate { get; set; }
	}

	public class IssuedIdentityToken : UserIdentityToken
	{
		public byte[] TokenData { get; set; }

		public byte[] DecryptedTokenData { get; set; }
	}

	public interface IUserIdentity
	{
		string DisplayName { get; }

		UserTokenType TokenType { get; }

		UserIdentityToken GetIdentityToken();

		NodeIdCollection GrantedRoleIds { get; set; }
	}

	public class UserIdentity : IUserIdentity
	{
		private readonly UserIdentityToken _token;

		public string DisplayName { get; }

		public UserTokenType TokenType { get; }

		public X509Certificate2 Certificate { get; }

		public NodeIdCollection GrantedRoleIds { get; set; } = new NodeIdCollection();

		public UserIdentity()
			: this(new AnonymousIdentityToken())
		{
		}

		public UserIdentity(string userName, string password)
			: this(new UserNameIdentityToken
			{
				UserName = userName,
				DecryptedPassword = password
			})
		{
		}

		public UserIdentity(X509Certificate2 certificate)
		{
			Certificate = certificate ?? throw new ArgumentNullException(nameof(certificate));
			_token = new X509IdentityToken
			{
				Certificate = certificate,
				CertificateData = certificate.RawData
			};
			TokenType = UserTokenType.Certificate;
			DisplayName = certificate.Subject;
		}

		public UserIdentity(UserIdentityToken token)
		{
			_token = token ?? new AnonymousIdentityToken();
			switch (_token)
			{
			case UserNameIdentityToken userName:
				TokenType = UserTokenType.UserName;
				DisplayName = userName.UserName;
				break;
			case X509IdentityToken x509:
				TokenType = UserTokenType.Certificate;
				Certificate = x509.Certificate;
				DisplayName = x509.Certificate?.Subject;
				break;
			case IssuedIdentityToken _:
				TokenType = UserTokenType.IssuedToken;
				DisplayName = "Issued Token";
				break;
			default:
				TokenType = UserTokenType.Anonymous;
				DisplayName = "Anonymous";
				break;
			}
		}

		public UserIdentityToken GetIdentityToken()
		{
			return _token;
		}

		public override string ToString()
		{
			return DisplayName;
		}
	}
}
