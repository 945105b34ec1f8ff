// Stands in for the OPC UA stack's node identifiers (NodeId, ExpandedNodeId, QualifiedName, LocalizedText, NamespaceTable).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Opc.Ua
{
	public enum IdType
	{
		Numeric,
		String,
		Guid,
		Opaque
	}

	public class NodeId : IComparable, IEquatable<NodeId>
	{
		public static readonly NodeId Null = new NodeId(0u);

		public ushort NamespaceIndex { get; private set; }

		public IdType IdType { get; private set; }

		public object Identifier { get; private set; }

		public bool IsNullNodeId
		{
			get
			{
				if (NamespaceIndex != 0)
				{
					return false;
				}
				switch (IdType)
				{
				case IdType.Numeric:
					return (uint)Identifier == 0;
				case IdType.String:
					return string.IsNullOrEmpty((string)Identifier);
				case IdType.Guid:
					return (Guid)Identifier == Guid.Empty;
				default:
					return Identifier == null || ((byte[])Identifier).Length == 0;
				}
			}
		}

		public NodeId()
			: this(0u)
		{
		}

		public NodeId(NodeId value)
		{
			if (value == null)
			{
				throw new ArgumentNullException(nameof(value));
			}
			NamespaceIndex = value.NamespaceIndex;
			IdType = value.IdType;
			Identifier = value.Identifier;
		}

		public NodeId(uint value)
			: this(value, 0)
		{
		}

		public NodeId(uint value, ushort namespaceIndex)
		{
			NamespaceIndex = namespaceIndex;
			IdType = IdType.Numeric;
			Identifier = value;
		}

		public NodeId(string value, ushort namespaceIndex)
		{
			NamespaceIndex = namespaceIndex;
			IdType = IdType.String;
			Identifier = value;
		}

		public NodeId(Guid value, ushort namespaceIndex)
		{
			NamespaceIndex = namespaceIndex;
			IdType = IdType.Guid;
			Identifier = value;
		}

		public NodeId(Guid value)
			: this(value, 0)
		{
		}

		public NodeId(byte[] value, ushort namespaceIndex)
		{
			NamespaceIndex = namespaceIndex;
			IdType = IdType.Opaque;
			Identifier = value ?? new byte[0];
		}

		public NodeId(string text)
		{
			NodeId nodeId = Parse(text);
			NamespaceIndex = nodeId.NamespaceIndex;
			IdType = nodeId.IdType;
			Identifier = nodeId.Identifier;
		}

		public NodeId(object value, ushort namespaceIndex)
		{
			NamespaceIndex = namespaceIndex;
			switch (value)
			{
			case uint u:
				IdType = IdType.Numeric;
				Identifier = u;
				break;
			case int i:
				IdType = IdType.Numeric;
				Identifier = (uint)i;
				break;
			case string s:
				IdType = IdType.String;
				Identifier = s;
				break;
			case Guid g:
				IdType = IdType.Guid;
				Identifier = g;
				break;
			case byte[] b:
				IdType = IdType.Opaque;
				Identifier = b;
				break;
			case null:
				IdType = IdType.Numeric;
				Identifier = 0u;
				break;
			default:
				throw new ArgumentException("Identifier type not supported.", nameof(value));
			}
		}

		public static bool IsNull(NodeId nodeId)
		{
			return nodeId == null || nodeId.IsNullNodeId;
		}

		public static bool IsNull(ExpandedNodeId nodeId)
		{
			return nodeId == null || nodeId.IsNull;
		}

		public static NodeId Parse(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return Null;
			}
			ushort namespaceIndex = 0;
			string rest = text;
			if (rest.StartsWith("ns=", StringComparison.Ordinal))
			{
				int separator = rest.IndexOf(';');
				if (separator < 0)
				{
					throw new ServiceResultException(StatusCodes.BadNodeIdInvalid, "Invalid NodeId (" + text + ").");
				}
				namespaceIndex = ushort.Parse(rest.Substring(3, separator - 3), CultureInfo.InvariantCulture);
				rest = rest.Substring(separator + 1);
			}
			if (rest.Length < 2 || rest[1] != '=')
			{
				throw new ServiceResultException(StatusCodes.BadNodeIdInvalid, "Invalid NodeId (" + text + ").");
			}
			string value = rest.Substring(2);
			switch (rest[0])
			{
			case 'i':
				return new NodeId(uint.Parse(value, CultureInfo.InvariantCulture), namespaceIndex);
			case 's':
				return new NodeId(value, namespaceIndex);
			case 'g':
				return new NodeId(new Guid(value), namespaceIndex);
			case 'b':
				return new NodeId(Convert.FromBase64String(value), namespaceIndex);
			default:
				throw new ServiceResultException(StatusCodes.BadNodeIdInvalid, "Invalid NodeId (" + text + ").");
			}
		}

		public static ExpandedNodeId ToExpandedNodeId(NodeId nodeId, NamespaceTable namespaceTable)
		{
			if (nodeId == null)
			{
				return null;
			}
			if (nodeId.NamespaceIndex == 0 || namespaceTable == null)
			{
				return new ExpandedNodeId(nodeId);
			}
			string namespaceUri = namespaceTable.GetString(nodeId.NamespaceIndex);
			return namespaceUri == null ? new ExpandedNodeId(nodeId) : new ExpandedNodeId(nodeId, namespaceUri);
		}

		public static NodeId ToNodeId(ExpandedNodeId nodeId, NamespaceTable namespaceTable)
		{
			return ExpandedNodeId.ToNodeId(nodeId, namespaceTable);
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			if (NamespaceIndex != 0)
			{
				builder.Append("ns=").Append(NamespaceIndex.ToString(CultureInfo.InvariantCulture)).Append(';');
			}
			switch (IdType)
			{
			case IdType.Numeric:
				builder.Append("i=").Append(((uint)Identifier).ToString(CultureInfo.InvariantCulture));
				break;
			case IdType.String:
				builder.Append("s=").Append((string)Identifier);
				break;
			case IdType.Guid:
				builder.Append("g=").Append(((Guid)Identifier).ToString());
				break;
			default:
				builder.Append("b=").Append(Convert.ToBase64String((byte[])Identifier));
				break;
			}
			return builder.ToString();
		}

		public bool Equals(NodeId other)
		{
			if (ReferenceEquals(other, null))
			{
				return false;
			}
			if (IsNullNodeId && other.IsNullNodeId)
			{
				return true;
			}
			if (NamespaceIndex != other.NamespaceIndex || IdType != other.IdType)
			{
				return false;
			}
			if (IdType == IdType.Opaque)
			{
				byte[] a = (byte[])Identifier;
				byte[] b = (byte[])other.Identifier;
				if (a.Length != b.Length)
				{
					return false;
				}
				for (int i = 0; i < a.Length; i++)
				{
					if (a[i] != b[i])
					{
						return false;
					}
				}
				return true;
			}
			return Equals(Identifier, other.Identifier);
		}

		public override bool Equals(object obj)
		{
			if (obj is ExpandedNodeId expanded)
			{
				return expanded.NamespaceUri == null && Equals(expanded.InnerNodeId);
			}
			return Equals(obj as NodeId);
		}

		public override int GetHashCode()
		{
			if (IsNullNodeId)
			{
				return 0;
			}
			int hash = NamespaceIndex * 397 ^ (int)IdType;
			if (IdType == IdType.Opaque)
			{
				foreach (byte b in (byte[])Identifier)
				{
					hash = hash * 31 + b;
				}
				return hash;
			}
			return hash * 31 + Identifier.GetHashCode();
		}

		public int CompareTo(object obj)
		{
			NodeId other = obj as NodeId ?? (obj as ExpandedNodeId)?.InnerNodeId;
			if (ReferenceEquals(other, null))
			{
				return 1;
			}
			if (NamespaceIndex != other.NamespaceIndex)
			{
				return NamespaceIndex.CompareTo(other.NamespaceIndex);
			}
			if (IdType != other.IdType)
			{
				return IdType.CompareTo(other.IdType);
			}
			if (IdType == IdType.Numeric)
			{
				return ((uint)Identifier).CompareTo((uint)other.Identifier);
			}
			return string.CompareOrdinal(ToString(), other.ToString());
		}

		public static bool operator ==(NodeId a, NodeId b)
		{
			if (ReferenceEquals(a, null))
			{
				return ReferenceEquals(b, null);
			}
			return a.Equals(b);
		}

		public static bool operator !=(NodeId a, NodeId b)
		{
			return !(a == b);
		}

		public static implicit operator NodeId(uint value)
		{
			return new NodeId(value);
		}

		public static implicit operator NodeId(string text)
		{
			return Parse(text);
		}

		public static implicit operator NodeId(Guid value)
		{
			return new NodeId(value);
		}
	}

	public class NodeIdCollection : List<NodeId>
	{
		public NodeIdCollection()
		{
		}

		public NodeIdCollection(IEnumerable<NodeId> collection)
			: base(collection)
		{
		}

		public NodeIdCollection(int capacity)
			: base(capacity)
		{
		}
	}

	public class ExpandedNodeId : IComparable, IEquatable<ExpandedNodeId>
	{
		public static readonly ExpandedNodeId Null = new ExpandedNodeId(NodeId.Null);

		public NodeId InnerNodeId { get; }

		public string NamespaceUri { get; }

		public uint ServerIndex { get; }

		public ushort NamespaceIndex => InnerNodeId.NamespaceIndex;

		public IdType IdType => InnerNodeId.IdType;

		public object Identifier => InnerNodeId.Identifier;

		public bool IsAbsolute => NamespaceUri != null || ServerIndex != 0;

		public bool IsNull => InnerNodeId == null || InnerNodeId.IsNullNodeId;

		public ExpandedNodeId(NodeId nodeId)
		{
			InnerNodeId = nodeId ?? NodeId.Null;
		}

		public ExpandedNodeId(NodeId nodeId, string namespaceUri)
		{
			InnerNodeId = nodeId ?? NodeId.Null;
			NamespaceUri = namespaceUri;
		}

		public ExpandedNodeId(uint value, string namespaceUri)
			: this(new NodeId(value), namespaceUri)
		{
		}

		public ExpandedNodeId(string value, string namespaceUri)
			: this(new NodeId(value, 0), namespaceUri)
		{
		}

		public ExpandedNodeId(object identifier, ushort namespaceIndex, string namespaceUri, uint serverIndex)
		{
			InnerNodeId = new NodeId(identifier, namespaceIndex);
			NamespaceUri = namespaceUri;
			ServerIndex = serverIndex;
		}

		public static NodeId ToNodeId(ExpandedNodeId nodeId, NamespaceTable namespaceTable)
		{
			if (nodeId == null)
			{
				return null;
			}
			if (nodeId.ServerIndex != 0)
			{
				return null;
			}
			if (nodeId.NamespaceUri == null)
			{
				return nodeId.InnerNodeId;
			}
			int index = namespaceTable?.GetIndex(nodeId.NamespaceUri) ?? -1;
			if (index < 0)
			{
				return null;
			}
			return new NodeId(nodeId.Identifier, (ushort)index);
		}

		public static ExpandedNodeId Parse(string text)
		{
			if (text != null && text.StartsWith("nsu=", StringComparison.Ordinal))
			{
				int separator = text.IndexOf(';');
				return new ExpandedNodeId(NodeId.Parse(text.Substring(separator + 1)), text.Substring(4, separator - 4));
			}
			return new ExpandedNodeId(NodeId.Parse(text));
		}

		public override string ToString()
		{
			if (NamespaceUri != null)
			{
				return "nsu=" + NamespaceUri + ";" + InnerNodeId;
			}
			return InnerNodeId.ToString();
		}

		public bool Equals(ExpandedNodeId other)
		{
			if (ReferenceEquals(other, null))
			{
				return false;
			}
			return NamespaceUri == other.NamespaceUri && ServerIndex == other.ServerIndex && InnerNodeId.Equals(other.InnerNodeId);
		}

		public override bool Equals(object obj)
		{
			if (obj is NodeId nodeId)
			{
				return NamespaceUri == null && InnerNodeId.Equals(nodeId);
			}
			return Equals(obj as ExpandedNodeId);
		}

		public override int GetHashCode()
		{
			return InnerNodeId.GetHashCode();
		}

		public int CompareTo(object obj)
		{
			return string.CompareOrdinal(ToString(), obj?.ToString());
		}

		public static bool operator ==(ExpandedNodeId a, ExpandedNodeId b)
		{
			if (ReferenceEquals(a, null))
			{
				return ReferenceEquals(b, null);
			}
			return a.Equals(b);
		}

		public static bool operator !=(ExpandedNodeId a, ExpandedNodeId b)
		{
			return !(a == b);
		}

		public static implicit operator ExpandedNodeId(NodeId nodeId)
		{
			if (nodeId == null)
			{
				return null;
			}
			return new ExpandedNodeId(nodeId);
		}

		public static implicit operator ExpandedNodeId(uint value)
		{
			return new ExpandedNodeId(new NodeId(value));
		}

		public static explicit operator NodeId(ExpandedNodeId nodeId)
		{
			return nodeId?.InnerNodeId;
		}
	}

	public class ExpandedNodeIdCollection : List<ExpandedNodeId>
	{
	}

	public class QualifiedName : IEquatable<QualifiedName>, IComparable
	{
		public static readonly QualifiedName Null = new QualifiedName(null);

		public ushort NamespaceIndex { get; }

		public string Name { get; }

		public QualifiedName()
			: this(null, 0)
		{
		}

		public QualifiedName(string name)
			: this(name, 0)
		{
		}

		public QualifiedName(string name, ushort namespaceIndex)
		{
			Name = name;
			NamespaceIndex = namespaceIndex;
		}

		public static bool IsNull(QualifiedName value)
		{
			return value == null || string.IsNullOrEmpty(value.Name);
		}

		public static QualifiedName Parse(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return Null;
			}
			int separator = text.IndexOf(':');
			if (separator > 0 && ushort.TryParse(text.Substring(0, separator), NumberStyles.None, CultureInfo.InvariantCulture, out ushort namespaceIndex))
			{
				return new QualifiedName(text.Substring(separator + 1), namespaceIndex);
			}
			return new QualifiedName(text, 0);
		}

		public override string ToString()
		{
			if (NamespaceIndex != 0)
			{
				return NamespaceIndex.ToString(CultureInfo.InvariantCulture) + ":" + Name;
			}
			return Name ?? string.Empty;
		}

		public bool Equals(QualifiedName other)
		{
			if (ReferenceEquals(other, null))
			{
				return false;
			}
			return NamespaceIndex == other.NamespaceIndex && Name == other.Name;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as QualifiedName);
		}

		public override int GetHashCode()
		{
			return (Name?.GetHashCode() ?? 0) ^ NamespaceIndex;
		}

		public int CompareTo(object obj)
		{
			return string.CompareOrdinal(ToString(), obj?.ToString());
		}

		public static bool operator ==(QualifiedName a, QualifiedName b)
		{
			if (ReferenceEquals(a, null))
			{
				return ReferenceEquals(b, null);
			}
			return a.Equals(b);
		}

		public static bool operator !=(QualifiedName a, QualifiedName b)
		{
			return !(a == b);
		}

		public static implicit operator QualifiedName(string name)
		{
			return new QualifiedName(name);
		}
	}

	public class QualifiedNameCollection : List<QualifiedName>
	{
	}

	public class LocalizedText : IEquatable<LocalizedText>
	{
		public static readonly LocalizedText Null = new LocalizedText((string)null);

		public string Locale { get; }

		public string Text { get; }

		public LocalizedText(string text)
			: this(null, text)
		{
		}

		public LocalizedText(TranslationInfo translationInfo)
			: this(translationInfo?.Locale, translationInfo == null ? null : (translationInfo.Args != null && translationInfo.Args.Length > 0 ? string.Format(System.Globalization.CultureInfo.InvariantCulture, translationInfo.Text, translationInfo.Args) : translationInfo.Text))
		{
			TranslationInfo = translationInfo;
		}

		public TranslationInfo TranslationInfo { get; }

		public LocalizedText(string locale, string text)
		{
			Locale = locale;
			Text = text;
		}

		public static bool IsNullOrEmpty(LocalizedText value)
		{
			return value == null || string.IsNullOrEmpty(value.Text);
		}

		public override string ToString()
		{
			return Text ?? string.Empty;
		}

		public bool Equals(LocalizedText other)
		{
			return other != null && Locale == other.Locale && Text == other.Text;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as LocalizedText);
		}

		public override int GetHashCode()
		{
			return Text?.GetHashCode() ?? 0;
		}

		public static implicit operator LocalizedText(string text)
		{
			return new LocalizedText(text);
		}
	}

	public class TranslationInfo
	{
		public string Key { get; set; }

		public string Locale { get; set; }

		public string Text { get; set; }

		public object[] Args { get; set; }

		public TranslationInfo(string key, string locale, string text, params object[] args)
		{
			Key = key;
			Locale = locale;
			Text = text;
			Args = args;
		}
	}

	public class LocalizedTextCollection : List<LocalizedText>
	{
		public LocalizedTextCollection()
		{
		}

		public LocalizedTextCollection(IEnumerable<LocalizedText> collection)
			: base(collection)
		{
		}

		public static implicit operator LocalizedTextCollection(LocalizedText[] values)
		{
			return values == null ? null : new LocalizedTextCollection(values);
		}
	}

	public class StringTable
	{
		private readonly List<string> _strings = new List<string>();

		public int Count
		{
			get
			{
				lock (_strings)
				{
					return _strings.Count;
				}
			}
		}

		public StringTable()
		{
		}

		public StringTable(IEnumerable<string> strings)
		{
			_strings.AddRange(strings);
		}

		public int GetIndex(string value)
		{
			lock (_strings)
			{
				return _strings.IndexOf(value);
			}
		}

		public string GetString(uint index)
		{
			lock (_strings)
			{
				return index < _strings.Count ? _strings[(int)index] : null;
			}
		}

		public ushort GetIndexOrAppend(string value)
		{
			lock (_strings)
			{
				int index = _strings.IndexOf(value);
				if (index < 0)
				{
					_strings.Add(value);
					index = _strings.Count - 1;
				}
				return (ushort)index;
			}
		}

		public int Append(string value)
		{
			lock (_strings)
			{
				_strings.Add(value);
				return _strings.Count - 1;
			}
		}

		public string[] ToArray()
		{
			lock (_strings)
			{
				return _strings.ToArray();
			}
		}
	}

	public class NamespaceTable : StringTable
	{
		public NamespaceTable()
			: base(new[] { Namespaces.OpcUa })
		{
		}

		public NamespaceTable(IEnumerable<string> namespaceUris)
			: base(namespaceUris)
		{
		}
	}
}
