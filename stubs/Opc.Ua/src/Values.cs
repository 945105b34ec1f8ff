// Stands in for the OPC UA stack's value types (StatusCode, DataValue, Variant, ServiceResult, DiagnosticInfo).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Opc.Ua
{
	public struct StatusCode : IEquatable<StatusCode>, IComparable
	{
		public uint Code { get; set; }

		public uint CodeBits => Code & 0xFFFF0000u;

		public StatusCode(uint code)
		{
			Code = code;
		}

		public static bool IsGood(StatusCode code)
		{
			return (code.Code & 0xC0000000u) == 0;
		}

		public static bool IsNotGood(StatusCode code)
		{
			return !IsGood(code);
		}

		public static bool IsBad(StatusCode code)
		{
			return (code.Code & 0x80000000u) != 0;
		}

		public static bool IsNotBad(StatusCode code)
		{
			return !IsBad(code);
		}

		public static bool IsUncertain(StatusCode code)
		{
			return (code.Code & 0x40000000u) != 0;
		}

		public bool Equals(StatusCode other)
		{
			return Code == other.Code;
		}

		public override bool Equals(object obj)
		{
			if (obj is StatusCode code)
			{
				return Equals(code);
			}
			if (obj is uint value)
			{
				return Code == value;
			}
			return false;
		}

		public override int GetHashCode()
		{
			return Code.GetHashCode();
		}

		public int CompareTo(object obj)
		{
			return obj is StatusCode code ? Code.CompareTo(code.Code) : 1;
		}

		public override string ToString()
		{
			string name = StatusCodes.GetBrowseName(CodeBits);
			if (name != null)
			{
				return name;
			}
			return "0x" + Code.ToString("X8", CultureInfo.InvariantCulture);
		}

		public static bool operator ==(StatusCode a, StatusCode b)
		{
			return a.Code == b.Code;
		}

		public static bool operator !=(StatusCode a, StatusCode b)
		{
			return a.Code != b.Code;
		}

		public static bool operator ==(StatusCode a, uint b)
		{
			return a.Code == b;
		}

		public static bool operator !=(StatusCode a, uint b)
		{
			return a.Code != b;
		}

		public static implicit operator StatusCode(uint code)
		{
			return new StatusCode(code);
		}

		public static explicit operator uint(StatusCode code)
		{
			return code.Code;
		}
	}

	public class StatusCodeCollection : List<StatusCode>
	{
		public StatusCodeCollection()
		{
		}

		public StatusCodeCollection(IEnumerable<StatusCode> collection)
			: base(collection)
		{
		}

		public StatusCodeCollection(int capacity)
			: base(capacity)
		{
		}
	}

	public static class StatusCodes
	{
		public const uint Good = 0u;

		public const uint Uncertain = 0x40000000u;

		public const uint Bad = 0x80000000u;

		public const uint GoodNoData = 0x00A50000u;

		public const uint BadUnexpectedError = 0x80010000u;

		public const uint BadInternalError = 0x80020000u;

		public const uint BadOutOfMemory = 0x80030000u;

		public const uint BadCommunicationError = 0x80050000u;

		public const uint BadTimeout = 0x800A0000u;

		public const uint BadServiceUnsupported = 0x800B0000u;

		public const uint BadNothingToDo = 0x800F0000u;

		public const uint BadCertificateUseNotAllowed = 0x80180000u;

		public const uint BadIdentityTokenInvalid = 0x80200000u;

		public const uint BadIdentityTokenRejected = 0x80210000u;

		public const uint BadSecureChannelIdInvalid = 0x80220000u;

		public const uint BadSessionIdInvalid = 0x80250000u;

		public const uint BadSessionClosed = 0x80260000u;

		public const uint BadSessionNotActivated = 0x80270000u;

		public const uint BadSubscriptionIdInvalid = 0x80280000u;

		public const uint BadSequenceNumberUnknown = 0x807A0000u;

		public const uint BadNoData = 0x809B0000u;

		public const uint BadNodeIdInvalid = 0x80330000u;

		public const uint BadNodeIdUnknown = 0x80340000u;

		public const uint BadAttributeIdInvalid = 0x80350000u;

		public const uint BadNotReadable = 0x803A0000u;

		public const uint BadNotWritable = 0x803B0000u;

		public const uint BadOutOfRange = 0x803C0000u;

		public const uint BadNotSupported = 0x803D0000u;

		public const uint BadNotFound = 0x803E0000u;

		public const uint BadMonitoredItemIdInvalid = 0x80420000u;

		public const uint BadUserAccessDenied = 0x801F0000u;

		public const uint BadTypeMismatch = 0x80740000u;

		public const uint BadContinuationPointInvalid = 0x804A0000u;

		public const uint BadNoMatch = 0x806F0000u;

		public const uint BadInvalidArgument = 0x80AB0000u;

		public const uint BadNotImplemented = 0x80400000u;

		public const uint BadNotConnected = 0x808A0000u;

		public const uint BadServerNotConnected = 0x800D0000u;

		public const uint BadTcpMessageTypeInvalid = 0x807E0000u;

		public const uint BadLicenseExpired = 0x810E0000u;

		public const uint BadWaitingForInitialData = 0x80320000u;

		public const uint BadConfigurationError = 0x80890000u;

		public const uint BadHistoryOperationUnsupported = 0x80720000u;

		public const uint BadCertificateInvalid = 0x80120000u;

		public const uint BadCertificateTimeInvalid = 0x80140000u;

		public static string GetBrowseName(uint code)
		{
			foreach (System.Reflection.FieldInfo field in typeof(StatusCodes).GetFields())
			{
				if (field.IsLiteral && (uint)field.GetValue(null) == code)
				{
					return field.Name;
				}
			}
			return null;
		}
	}

	public enum BuiltInType
	{
		Null = 0,
		Boolean = 1,
		SByte = 2,
		Byte = 3,
		Int16 = 4,
		UInt16 = 5,
		Int32 = 6,
		UInt32 = 7,
		Int64 = 8,
		UInt64 = 9,
		Float = 10,
		Double = 11,
		String = 12,
		DateTime = 13,
		Guid = 14,
		ByteString = 15,
		XmlElement = 16,
		NodeId = 17,
		ExpandedNodeId = 18,
		StatusCode = 19,
		QualifiedName = 20,
		LocalizedText = 21,
		ExtensionObject = 22,
		DataValue = 23,
		Variant = 24,
		DiagnosticInfo = 25,
		Number = 26,
		Integer = 27,
		UInteger = 28,
		Enumeration = 29
	}

	public class TypeInfo
	{
		public static readonly TypeInfo Unknown = new TypeInfo(BuiltInType.Null, ValueRanks.Any);

		public BuiltInType BuiltInType { get; }

		public int ValueRank { get; }

		public TypeInfo(BuiltInType builtInType, int valueRank)
		{
			BuiltInType = builtInType;
			ValueRank = valueRank;
		}

		public static TypeInfo Construct(object value)
		{
			if (value == null)
			{
				return Unknown;
			}
			Type type = value.GetType();
			int valueRank = ValueRanks.Scalar;
			if (type.IsArray && type != typeof(byte[]))
			{
				valueRank = ValueRanks.OneDimension;
				type = type.GetElementType();
			}
			return new TypeInfo(GetBuiltInType(type), valueRank);
		}

		public static BuiltInType GetBuiltInType(Type type)
		{
			if (type == null)
			{
				return BuiltInType.Null;
			}
			if (type.IsEnum)
			{
				return BuiltInType.Enumeration;
			}
			switch (Type.GetTypeCode(type))
			{
			case TypeCode.Boolean:
				return BuiltInType.Boolean;
			case TypeCode.SByte:
				return BuiltInType.SByte;
			case TypeCode.Byte:
				return BuiltInType.Byte;
			case TypeCode.Int16:
				return BuiltInType.Int16;
			case TypeCode.UInt16:
				return BuiltInType.UInt16;
			case TypeCode.Int32:
				return BuiltInType.Int32;
			case TypeCode.UInt32:
				return BuiltInType.UInt32;
			case TypeCode.Int64:
				return BuiltInType.Int64;
			case TypeCode.UInt64:
				return BuiltInType.UInt64;
			case TypeCode.Single:
				return BuiltInType.Float;
			case TypeCode.Double:
				return BuiltInType.Double;
			case TypeCode.String:
				return BuiltInType.String;
			case TypeCode.DateTime:
				return BuiltInType.DateTime;
			}
			if (type == typeof(Guid) || type == typeof(Uuid))
			{
				return BuiltInType.Guid;
			}
			if (type == typeof(byte[]))
			{
				return BuiltInType.ByteString;
			}
			if (type == typeof(NodeId))
			{
				return BuiltInType.NodeId;
			}
			if (type == typeof(ExpandedNodeId))
			{
				return BuiltInType.ExpandedNodeId;
			}
			if (type == typeof(StatusCode))
			{
				return BuiltInType.StatusCode;
			}
			if (type == typeof(QualifiedName))
			{
				return BuiltInType.QualifiedName;
			}
			if (type == typeof(LocalizedText))
			{
				return BuiltInType.LocalizedText;
			}
			if (type == typeof(DataValue))
			{
				return BuiltInType.DataValue;
			}
			if (type == typeof(Variant))
			{
				return BuiltInType.Variant;
			}
			if (type == typeof(ExtensionObject) || typeof(IEncodeable).IsAssignableFrom(type))
			{
				return BuiltInType.ExtensionObject;
			}
			return BuiltInType.Variant;
		}

		public static Type GetSystemType(BuiltInType builtInType, int valueRank)
		{
			Type type;
			switch (builtInType)
			{
			case BuiltInType.Boolean: type = typeof(bool); break;
			case BuiltInType.SByte: type = typeof(sbyte); break;
			case BuiltInType.Byte: type = typeof(byte); break;
			case BuiltInType.Int16: type = typeof(short); break;
			case BuiltInType.UInt16: type = typeof(ushort); break;
			case BuiltInType.Int32:
			case BuiltInType.Enumeration: type = typeof(int); break;
			case BuiltInType.UInt32: type = typeof(uint); break;
			case BuiltInType.Int64: type = typeof(long); break;
			case BuiltInType.UInt64: type = typeof(ulong); break;
			case BuiltInType.Float: type = typeof(float); break;
			case BuiltInType.Double: type = typeof(double); break;
			case BuiltInType.String: type = typeof(string); break;
			case BuiltInType.DateTime: type = typeof(DateTime); break;
			case BuiltInType.Guid: type = typeof(Uuid); break;
			case BuiltInType.ByteString: type = typeof(byte[]); break;
			case BuiltInType.NodeId: type = typeof(NodeId); break;
			case BuiltInType.ExpandedNodeId: type = typeof(ExpandedNodeId); break;
			case BuiltInType.StatusCode: type = typeof(StatusCode); break;
			case BuiltInType.QualifiedName: type = typeof(QualifiedName); break;
			case BuiltInType.LocalizedText: type = typeof(LocalizedText); break;
			case BuiltInType.ExtensionObject: type = typeof(ExtensionObject); break;
			case BuiltInType.DataValue: type = typeof(DataValue); break;
			case BuiltInType.Variant: type = typeof(Variant); break;
			default: return null;
			}
			return valueRank == ValueRanks.Scalar ? type : type.MakeArrayType();
		}

		public static NodeId GetDataTypeId(Type type)
		{
			BuiltInType builtInType = GetBuiltInType(type.IsArray && type != typeof(byte[]) ? type.GetElementType() : type);
			if (builtInType == BuiltInType.Enumeration)
			{
				return DataTypeIds.Enumeration;
			}
			if (builtInType == BuiltInType.Variant || builtInType == BuiltInType.Null)
			{
				return DataTypeIds.BaseDataType;
			}
			return new NodeId((uint)builtInType);
		}

		public static int GetValueRank(Type type)
		{
			return type.IsArray && type != typeof(byte[]) ? ValueRanks.OneDimension : ValueRanks.Scalar;
		}

		public override string ToString()
		{
			return ValueRank >= 0 ? BuiltInType + "[]" : BuiltInType.ToString();
		}
	}

	public struct Uuid
	{
		public Guid Guid { get; }

		public Uuid(Guid guid)
		{
			Guid = guid;
		}

		public override string ToString()
		{
			return Guid.ToString();
		}

		public static implicit operator Guid(Uuid uuid)
		{
			return uuid.Guid;
		}

		public static implicit operator Uuid(Guid guid)
		{
			return new Uuid(guid);
		}
	}

	public struct Variant : IEquatable<Variant>
	{
		public static readonly Variant Null = new Variant(null);

		public object Value { get; set; }

		public TypeInfo TypeInfo => TypeInfo.Construct(Value);

		public Variant(object value)
		{
			Value = value is Variant variant ? variant.Value : value;
		}

		public Variant(object value, TypeInfo typeInfo)
			: this(value)
		{
		}

		public bool Equals(Variant other)
		{
			return ValuesEqual(Value, other.Value);
		}

		public override bool Equals(object obj)
		{
			return obj is Variant other && Equals(other);
		}

		public override int GetHashCode()
		{
			return Value?.GetHashCode() ?? 0;
		}

		public override string ToString()
		{
			if (Value is IEnumerable enumerable && !(Value is string))
			{
				List<string> items = new List<string>();
				foreach (object item in enumerable)
				{
					items.Add(Convert.ToString(item, CultureInfo.InvariantCulture));
				}
				return "{" + string.Join("|", items) + "}";
			}
			return Convert.ToString(Value, CultureInfo.InvariantCulture) ?? string.Empty;
		}

		internal static bool ValuesEqual(object a, object b)
		{
			if (ReferenceEquals(a, b))
			{
				return true;
			}
			if (a == null || b == null)
			{
				return false;
			}
			if (a is Array arrayA && b is Array arrayB)
			{
				if (arrayA.Length != arrayB.Length)
				{
					return false;
				}
				for (int i = 0; i < arrayA.Length; i++)
				{
					if (!ValuesEqual(arrayA.GetValue(i), arrayB.GetValue(i)))
					{
						return false;
					}
				}
				return true;
			}
			return a.Equals(b);
		}

		public static bool operator ==(Variant a, Variant b)
		{
			return a.Equals(b);
		}

		public static bool operator !=(Variant a, Variant b)
		{
			return !a.Equals(b);
		}
	}

	public class VariantCollection : List<Variant>
	{
	}

	public class DataValue
	{
		private Variant _value;

		public object Value
		{
			get
			{
				return _value.Value;
			}
			set
			{
				_value = new Variant(value);
			}
		}

		public Variant WrappedValue
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;
			}
		}

		public StatusCode StatusCode { get; set; }

		public DateTime SourceTimestamp { get; set; }

		public ushort SourcePicoseconds { get; set; }

		public DateTime ServerTimestamp { get; set; }

		public ushort ServerPicoseconds { get; set; }

		public DataValue()
		{
		}

		public DataValue(Variant value)
		{
			_value = value;
		}

		public DataValue(Variant value, StatusCode statusCode)
		{
			_value = value;
			StatusCode = statusCode;
		}

		public DataValue(Variant value, StatusCode statusCode, DateTime sourceTimestamp)
			: this(value, statusCode)
		{
			SourceTimestamp = sourceTimestamp;
		}

		public DataValue(Variant value, StatusCode statusCode, DateTime sourceTimestamp, DateTime serverTimestamp)
			: this(value, statusCode, sourceTimestamp)
		{
			ServerTimestamp = serverTimestamp;
		}

		public DataValue(StatusCode statusCode)
		{
			StatusCode = statusCode;
		}

		public DataValue(DataValue value)
		{
			if (value != null)
			{
				_value = value._value;
				StatusCode = value.StatusCode;
				SourceTimestamp = value.SourceTimestamp;
				ServerTimestamp = value.ServerTimestamp;
			}
		}

		public T GetValue<T>(T defaultValue)
		{
			if (StatusCode.IsNotGood(StatusCode))
			{
				return defaultValue;
			}
			if (Value is T value)
			{
				return value;
			}
			return defaultValue;
		}

		public static bool IsGood(DataValue value)
		{
			return value != null && StatusCode.IsGood(value.StatusCode);
		}

		public static bool IsBad(DataValue value)
		{
			return value == null || StatusCode.IsBad(value.StatusCode);
		}

		public override string ToString()
		{
			return _value.ToString();
		}
	}

	public class DataValueCollection : List<DataValue>
	{
		public DataValueCollection()
		{
		}

		public DataValueCollection(IEnumerable<DataValue> collection)
			: base(collection)
		{
		}

		public DataValueCollection(int capacity)
			: base(capacity)
		{
		}
	}

	public class DiagnosticInfo
	{
		public int SymbolicId { get; set; } = -1;

		public int LocalizedText { get; set; } = -1;

		public string AdditionalInfo { get; set; }

		public StatusCode InnerStatusCode { get; set; }

		public DiagnosticInfo InnerDiagnosticInfo { get; set; }

		public DiagnosticInfo()
		{
		}

		public DiagnosticInfo(ServiceResult result, DiagnosticsMasks diagnosticsMask, bool serviceLevel, StringTable stringTable)
		{
			if (result != null)
			{
				AdditionalInfo = result.AdditionalInfo;
				InnerStatusCode = result.StatusCode;
			}
		}
	}

	public class DiagnosticInfoCollection : List<DiagnosticInfo>
	{
		public DiagnosticInfoCollection()
		{
		}

		public DiagnosticInfoCollection(int capacity)
			: base(capacity)
		{
		}
	}

	[Flags]
	public enum DiagnosticsMasks
	{
		None = 0,
		ServiceSymbolicId = 1,
		ServiceLocalizedText = 2,
		ServiceAdditionalInfo = 4,
		ServiceInnerStatusCode = 8,
		ServiceInnerDiagnostics = 16,
		All = 0x3FF
	}

	public class ServiceResult
	{
		public static readonly ServiceResult Good = new ServiceResult(StatusCodes.Good);

		public StatusCode StatusCode { get; }

		public uint Code => StatusCode.Code;

		public string SymbolicId { get; }

		public string NamespaceUri { get; }

		public LocalizedText LocalizedText { get; }

		public string AdditionalInfo { get; }

		public ServiceResult InnerResult { get; }

		public ServiceResult(StatusCode code)
		{
			StatusCode = code;
			SymbolicId = StatusCodes.GetBrowseName(code.CodeBits);
		}

		public ServiceResult(StatusCode code, LocalizedText localizedText)
			: this(code)
		{
			LocalizedText = localizedText;
		}

		public ServiceResult(StatusCode code, string symbolicId, string namespaceUri, LocalizedText localizedText)
		{
			StatusCode = code;
			SymbolicId = symbolicId;
			NamespaceUri = namespaceUri;
			LocalizedText = localizedText;
		}

		public ServiceResult(StatusCode code, string symbolicId, string namespaceUri, LocalizedText localizedText, string additionalInfo)
			: this(code, symbolicId, namespaceUri, localizedText)
		{
			AdditionalInfo = additionalInfo;
		}

		public ServiceResult(StatusCode code, string symbolicId, string namespaceUri, LocalizedText localizedText, string additionalInfo, ServiceResult innerResult)
			: this(code, symbolicId, namespaceUri, localizedText, additionalInfo)
		{
			InnerResult = innerResult;
		}

		public ServiceResult(Exception exception)
			: this(exception, StatusCodes.BadUnexpectedError)
		{
		}

		public ServiceResult(Exception exception, uint defaultCode)
		{
			if (exception is ServiceResultException serviceResultException)
			{
				StatusCode = serviceResultException.StatusCode;
				InnerResult = serviceResultException.Result?.InnerResult;
			}
			else
			{
				StatusCode = defaultCode;
			}
			SymbolicId = StatusCodes.GetBrowseName(StatusCode.CodeBits);
			LocalizedText = exception?.Message;
			AdditionalInfo = exception?.ToString();
		}

		public static ServiceResult Create(uint code, string format, params object[] args)
		{
			return new ServiceResult(code, new LocalizedText(args == null || args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args)));
		}

		public static ServiceResult Create(Exception e, uint defaultCode, string format, params object[] args)
		{
			string text = args == null || args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args);
			return new ServiceResult(e is ServiceResultException sre ? sre.StatusCode : defaultCode, null, null, text, e?.ToString());
		}

		public static bool IsGood(ServiceResult status)
		{
			return status == null || StatusCode.IsGood(status.StatusCode);
		}

		public static bool IsNotGood(ServiceResult status)
		{
			return !IsGood(status);
		}

		public static bool IsBad(ServiceResult status)
		{
			return status != null && StatusCode.IsBad(status.StatusCode);
		}

		public static bool IsNotBad(ServiceResult status)
		{
			return !IsBad(status);
		}

		public override string ToString()
		{
			string text = SymbolicId ?? StatusCode.ToString();
			if (!LocalizedText.IsNullOrEmpty(LocalizedText))
			{
				text += " '" + LocalizedText.Text + "'";
			}
			return text;
		}

		public string ToLongString()
		{
			string text = ToString();
			if (!string.IsNullOrEmpty(AdditionalInfo))
			{
				text += Environment.NewLine + AdditionalInfo;
			}
			if (InnerResult != null)
			{
				text += Environment.NewLine + "===" + Environment.NewLine + InnerResult.ToLongString();
			}
			return text;
		}

		public static implicit operator ServiceResult(StatusCode code)
		{
			return new ServiceResult(code);
		}

		public static implicit operator ServiceResult(uint code)
		{
			return new ServiceResult(code);
		}
	}

	public class ServiceResultException : Exception
	{
		public ServiceResult Result { get; }

		public StatusCode StatusCode => Result.StatusCode;

		public ServiceResultException()
			: this(StatusCodes.Bad)
		{
		}

		public ServiceResultException(string message)
			: this(StatusCodes.Bad, message)
		{
		}

		public ServiceResultException(uint statusCode)
			: base(StatusCodes.GetBrowseName(statusCode & 0xFFFF0000u) ?? ("0x" + statusCode.ToString("X8", CultureInfo.InvariantCulture)))
		{
			Result = new ServiceResult(statusCode);
		}

		public ServiceResultException(uint statusCode, string message)
			: base(message)
		{
			Result = new ServiceResult(statusCode, new LocalizedText(message));
		}

		public ServiceResultException(uint statusCode, string message, Exception innerException)
			: base(message, innerException)
		{
			Result = new ServiceResult(statusCode, new LocalizedText(message));
		}

		public ServiceResultException(uint statusCode, Exception innerException)
			: base(innerException?.Message, innerException)
		{
			Result = new ServiceResult(statusCode, new LocalizedText(innerException?.Message));
		}

		public ServiceResultException(ServiceResult status)
			: base(status?.ToString())
		{
			Result = status ?? new ServiceResult(StatusCodes.Bad);
		}

		public ServiceResultException(Exception exception, uint defaultCode)
			: base(exception?.Message, exception)
		{
			Result = new ServiceResult(exception, defaultCode);
		}

		public static ServiceResultException Create(uint code, string format, params object[] args)
		{
			return new ServiceResultException(code, args == null || args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args));
		}
	}
}
