// Stands in for the OPC UA stack's service request/response data types, role mapping types and the server's session events.
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace Opc.Ua
{
	public enum BrowseDirection
	{
		Forward,
		Inverse,
		Both,
		Invalid
	}

	public enum IdentityCriteriaType
	{
		UserName = 1,
		Thumbprint = 2,
		Role = 3,
		GroupId = 4,
		Anonymous = 5,
		AuthenticatedUser = 6,
		Application = 7,
		X509Subject = 8
	}

	public class IdentityMappingRuleType : IEquatable<IdentityMappingRuleType>
	{
		public IdentityCriteriaType CriteriaType { get; set; }

		public string Criteria { get; set; }

		public bool IsEqual(IdentityMappingRuleType other)
		{
			return Equals(other);
		}

		public bool Equals(IdentityMappingRuleType other)
		{
			return other != null && CriteriaType == other.CriteriaType && string.Equals(Criteria ?? string.Empty, other.Criteria ?? string.Empty, StringComparison.Ordinal);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as IdentityMappingRuleType);
		}

		public override int GetHashCode()
		{
			return ((int)CriteriaType * 397) ^ (Criteria ?? string.Empty).GetHashCode();
		}
	}

	public class EndpointType : IEquatable<EndpointType>
	{
		public string EndpointUrl { get; set; }

		public MessageSecurityMode SecurityMode { get; set; }

		public string SecurityPolicyUri { get; set; }

		public string TransportProfileUri { get; set; }

		public bool IsEqual(EndpointType other)
		{
			return Equals(other);
		}

		public bool Equals(EndpointType other)
		{
			return other != null && EndpointUrl == other.EndpointUrl && SecurityMode == other.SecurityMode && SecurityPolicyUri == other.SecurityPolicyUri && TransportProfileUri == other.TransportProfileUri;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as EndpointType);
		}

		public override int GetHashCode()
		{
			return (EndpointUrl ?? string.Empty).GetHashCode() ^ (int)SecurityMode;
		}
	}

	public class EndpointDescription
	{
		public string EndpointUrl { get; set; }

		public MessageSecurityMode SecurityMode { get; set; }

		public string SecurityPolicyUri { get; set; }

		public string TransportProfileUri { get; set; }
	}

	public class RequestHeader
	{
		public NodeId AuthenticationToken { get; set; }

		public DateTime Timestamp { get; set; } = DateTime.UtcNow;

		public uint RequestHandle { get; set; }

		public uint ReturnDiagnostics { get; set; }

		public uint TimeoutHint { get; set; }
	}

	public class ResponseHeader
	{
		public DateTime Timestamp { get; set; } = DateTime.UtcNow;

		public uint RequestHandle { get; set; }

		public StatusCode ServiceResult { get; set; }

		public StringCollection StringTable { get; set; } = new StringCollection();
	}

	public class SignatureData
	{
		public string Algorithm { get; set; }

		public byte[] Signature { get; set; }
	}

	public class SignedSoftwareCertificate
	{
		public byte[] CertificateData { get; set; }

		public byte[] Signature { get; set; }
	}

	public class SignedSoftwareCertificateCollection : List<SignedSoftwareCertificate>
	{
	}

	public class ViewDescription
	{
		public NodeId ViewId { get; set; }

		public DateTime Timestamp { get; set; }

		public uint ViewVersion { get; set; }
	}

	[Flags]
	public enum BrowseResultMask
	{
		None = 0,
		ReferenceTypeId = 1,
		IsForward = 2,
		NodeClass = 4,
		BrowseName = 8,
		DisplayName = 16,
		TypeDefinition = 32,
		All = 63,
		ReferenceTypeInfo = 3,
		TargetInfo = 60
	}

	public class BrowseDescription
	{
		public NodeId NodeId { get; set; }

		public BrowseDirection BrowseDirection { get; set; }

		public NodeId ReferenceTypeId { get; set; }

		public bool IncludeSubtypes { get; set; } = true;

		public uint NodeClassMask { get; set; }

		public uint ResultMask { get; set; } = 63;
	}

	public class BrowseDescriptionCollection : List<BrowseDescription>
	{
	}

	public class ReferenceDescription
	{
		public NodeId ReferenceTypeId { get; set; }

		public bool IsForward { get; set; }

		public ExpandedNodeId NodeId { get; set; }

		public QualifiedName BrowseName { get; set; }

		public LocalizedText DisplayName { get; set; }

		public NodeClass NodeClass { get; set; }

		public ExpandedNodeId TypeDefinition { get; set; }
	}

	public class ReferenceDescriptionCollection : List<ReferenceDescription>
	{
		public ReferenceDescriptionCollection()
		{
		}

		public ReferenceDescriptionCollection(IEnumerable<ReferenceDescription> collection)
			: base(collection)
		{
		}
	}

	public class BrowseResult
	{
		public StatusCode StatusCode { get; set; }

		public byte[] ContinuationPoint { get; set; }

		public ReferenceDescriptionCollection References { get; set; } = new ReferenceDescriptionCollection();
	}

	public class BrowseResultCollection : List<BrowseResult>
	{
	}

	public class ReadValueId
	{
		public NodeId NodeId { get; set; }

		public uint AttributeId { get; set; } = Attributes.Value;

		public string IndexRange { get; set; }

		public object Handle { get; set; }
	}

	public class ReadValueIdCollection : List<ReadValueId>
	{
	}

	public class WriteValue
	{
		public NodeId NodeId { get; set; }

		public uint AttributeId { get; set; } = Attributes.Value;

		public string IndexRange { get; set; }

		public DataValue Value { get; set; }
	}

	public class WriteValueCollection : List<WriteValue>
	{
	}

	public class SubscriptionAcknowledgement
	{
		public uint SubscriptionId { get; set; }

		public uint SequenceNumber { get; set; }
	}

	public class SubscriptionAcknowledgementCollection : List<SubscriptionAcknowledgement>
	{
	}

	public class NotificationMessage
	{
		public uint SequenceNumber { get; set; }

		public DateTime PublishTime { get; set; } = DateTime.UtcNow;

		public ExtensionObjectCollection NotificationData { get; set; } = new ExtensionObjectCollection();
	}
}

namespace Opc.Ua.Server
{
	public class ImpersonateEventArgs : EventArgs
	{
		public ImpersonateEventArgs(UserIdentityToken newIdentity, UserTokenPolicy userTokenPolicy, EndpointDescription endpointDescription = null)
		{
			NewIdentity = newIdentity;
			UserTokenPolicy = userTokenPolicy;
			EndpointDescription = endpointDescription;
		}

		public UserIdentityToken NewIdentity { get; }

		public UserTokenPolicy UserTokenPolicy { get; }

		public EndpointDescription EndpointDescription { get; }

		public IUserIdentity Identity { get; set; }

		public IUserIdentity EffectiveIdentity { get; set; }

		public ServiceResult IdentityValidationError { get; set; }
	}

	public delegate void ImpersonateEventHandler(Session session, ImpersonateEventArgs args);

	public class ConnectionStatusEventArgs : EventArgs
	{
		public ConnectionStatusEventArgs(Uri endpointUrl, ServiceResult channelStatus, bool closed)
		{
			EndpointUrl = endpointUrl;
			ChannelStatus = channelStatus;
			Closed = closed;
		}

		public Uri EndpointUrl { get; }

		public ServiceResult ChannelStatus { get; }

		public bool Closed { get; }
	}
}
