// Stands in for the OPC UA stack's encodeable structures (ExtensionObject, IEncodeable, encoder and decoder interfaces with their message context, history data).
using System;
using System.Collections.Generic;
using System.Xml;

namespace Opc.Ua
{
	public interface IServiceMessageContext
	{
		IEncodeableFactory Factory { get; }
	}

	public class ServiceMessageContext : IServiceMessageContext
	{
		public IEncodeableFactory Factory { get; set; } = EncodeableFactory.GlobalFactory;
	}

	public interface IEncoder
	{
		bool UseReversibleEncoding { get; }

		void WriteBoolean(string fieldName, bool value);

		void WriteInt32(string fieldName, int value);

		void WriteUInt32(string fieldName, uint value);

		void WriteDouble(string fieldName, double value);

		void WriteString(string fieldName, string value);

		void WriteVariant(string fieldName, Variant value);

		void PushNamespace(string namespaceUri);

		void PopNamespace();
	}

	public interface IDecoder
	{
		IServiceMessageContext Context { get; }

		bool ReadBoolean(string fieldName);

		int ReadInt32(string fieldName);

		uint ReadUInt32(string fieldName);

		double ReadDouble(string fieldName);

		string ReadString(string fieldName);

		Variant ReadVariant(string fieldName);

		void PushNamespace(string namespaceUri);

		void PopNamespace();
	}

	public interface IEncodeable
	{
		ExpandedNodeId TypeId { get; }

		ExpandedNodeId BinaryEncodingId { get; }

		ExpandedNodeId XmlEncodingId { get; }

		void Encode(IEncoder encoder);

		void Decode(IDecoder decoder);

		bool IsEqual(IEncodeable encodeable);
	}

	public interface IEncodeableFactory
	{
		IReadOnlyDictionary<ExpandedNodeId, Type> EncodeableTypes { get; }

		void AddEncodeableType(ExpandedNodeId encodingId, Type systemType);

		Type GetSystemType(ExpandedNodeId typeId);
	}

	public class EncodeableFactory : IEncodeableFactory
	{
		public static readonly EncodeableFactory GlobalFactory = new EncodeableFactory();

		private readonly Dictionary<ExpandedNodeId, Type> _types = new Dictionary<ExpandedNodeId, Type>();

		public IReadOnlyDictionary<ExpandedNodeId, Type> EncodeableTypes
		{
			get
			{
				lock (_types)
				{
					return new Dictionary<ExpandedNodeId, Type>(_types);
				}
			}
		}

		public void AddEncodeableType(ExpandedNodeId encodingId, Type systemType)
		{
			if (encodingId == null || systemType == null)
			{
				return;
			}
			lock (_types)
			{
				_types[encodingId] = systemType;
			}
		}

		public void AddEncodeableType(Type systemType)
		{
			if (systemType != null && typeof(IEncodeable).IsAssignableFrom(systemType) && !systemType.IsAbstract)
			{
				IEncodeable encodeable = Activator.CreateInstance(systemType) as IEncodeable;
				AddEncodeableType(encodeable?.TypeId, systemType);
			}
		}

		public Type GetSystemType(ExpandedNodeId typeId)
		{
			lock (_types)
			{
				return typeId != null && _types.TryGetValue(typeId, out Type type) ? type : null;
			}
		}
	}

	public class ExtensionObject
	{
		public ExpandedNodeId TypeId { get; set; }

		public object Body { get; set; }

		public ExtensionObject()
		{
		}

		public ExtensionObject(object body)
		{
			Body = body;
			TypeId = (body as IEncodeable)?.TypeId;
		}

		public ExtensionObject(ExpandedNodeId typeId, object body)
		{
			TypeId = typeId;
			Body = body;
		}

		public static IEncodeable ToEncodeable(ExtensionObject extension)
		{
			return extension?.Body as IEncodeable;
		}

		public static bool IsNull(ExtensionObject extension)
		{
			return extension == null || extension.Body == null;
		}
	}

	public class ExtensionObjectCollection : List<ExtensionObject>
	{
		public ExtensionObjectCollection()
		{
		}

		public ExtensionObjectCollection(IEnumerable<ExtensionObject> collection)
			: base(collection)
		{
		}

		public static implicit operator ExtensionObjectCollection(ExtensionObject[] values)
		{
			return values == null ? null : new ExtensionObjectCollection(values);
		}
	}

	public class HistoryData
	{
		public DataValueCollection DataValues { get; set; } = new DataValueCollection();
	}

	public class HistoryReadValueId
	{
		public NodeId NodeId { get; set; }

		public string IndexRange { get; set; }

		public QualifiedName DataEncoding { get; set; }

		public byte[] ContinuationPoint { get; set; }
	}

	public class HistoryReadResult
	{
		public StatusCode StatusCode { get; set; }

		public byte[] ContinuationPoint { get; set; }

		public ExtensionObject HistoryData { get; set; }
	}

	public class ReadRawModifiedDetails
	{
		public bool IsReadModified { get; set; }

		public DateTime StartTime { get; set; }

		public DateTime EndTime { get; set; }

		public uint NumValuesPerNode { get; set; }

		public bool ReturnBounds { get; set; }
	}

	public enum TimestampsToReturn
	{
		Source = 0,
		Server = 1,
		Both = 2,
		Neither = 3,
		Invalid = 4
	}
}
