/*
 * Keeps a registry of value serializers, keyed both by CLR type and by the persisted type name
 * each one reports. It turns objects into XML value elements or value and type string pairs, and
 * turns them back. Writing picks a serializer by the object's runtime type, walking up base
 * classes when needed. Reading picks one by the element's Type attribute or by a requested T. The
 * constructor registers built-in types, and later registrations for the same type or name replace
 * earlier ones in both dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers;
using ch.AlraBex.Lantaria.Points;
using ch.AlraBex.Lantaria.Units;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml
{
	[CLSCompliant(false)]
	public class XmlSerializersManager
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmlSerializersManager));
		/// <summary>
		/// Start of a nullable type's full name, with {0} the underlying type's full name, as in
		/// "System.Nullable`1[[System.Int32,".
		/// </summary>
		private const string NULLABLE_FORMAT = "System.Nullable`1[[{0},";

		/// <summary>
		/// Serializers by the CLR type they handle, used for writing and by Deserialize&lt;T&gt;.
		/// </summary>
		private readonly Dictionary<Type, IXmlValueSerializer> _serializers = new Dictionary<Type, IXmlValueSerializer>();
		/// <summary>
		/// The same serializers by persisted type name, used when an element's Type attribute names
		/// the type.
		/// </summary>
		private readonly Dictionary<string, IXmlValueSerializer> _serializersByStringType = new Dictionary<string, IXmlValueSerializer>();

		public XmlSerializersManager()
		{
			InitializeBaseTypes();
		}

		public IEnumerable<Type> GetKnownTypes()
		{
			return _serializers.Keys.ToArray();
		}

		public T Deserialize<T>(XElement serializedElement)
		{
			if (serializedElement == null)
			{
				throw new ArgumentNullException(nameof(serializedElement));
			}

			Type type = typeof(T);
			// The typed path reads the attribute keyed by Localizer.UNIVERSAL("Value") and fails
			// with a logged InvalidOperationException when it is absent.
			XAttribute attributeValue = serializedElement.Attribute(Localizer.UNIVERSAL("Value"));

			if (attributeValue == null)
			{
				string message = Localizer.INVARIANT("There is no value associated to element of type ") + type.FullName;
				_logger.Error(message);
				throw new InvalidOperationException(message);
			}

			var serializer = GetSerializer<T>();
			XAttribute attributeType = serializedElement.Attribute(Localizer.UNIVERSAL("Type"));
			var castedSerializer = serializer;
			// The Type attribute must equal the serializer's persisted type or be the underlying
			// type of a nullable T. For T int?, the persisted type starts with
			// "System.Nullable`1[[System.Int32,", so an element typed System.Int32 passes. A
			// missing Type attribute is always rejected.
			if (attributeType == null || (attributeType.Value != castedSerializer.GetPersistanceType() &&
										  !castedSerializer.GetPersistanceType().StartsWith(string.Format(Localizer.INVARIANT("System.Nullable`1[[{0},"), attributeType.Value))))
			{
				string message = Localizer.INVARIANT("Unable to deserialize element of type ") + type.FullName + Localizer.INVARIANT(" because the provided data is of ") +
								 (attributeType?.Value ?? Localizer.INVARIANT("null"));
				_logger.Error(message);
				throw new InvalidOperationException(message);
			}

			return serializer.Parse(attributeValue.Value);
		}

		public object Deserialize(XElement serializedElement)
		{
			// The untyped path reads the attribute keyed by Localizer.UNIVERSAL("SerializedValue")
			// and also needs a Type attribute to choose the serializer.
			XAttribute attributeValue = serializedElement.Attribute(Localizer.UNIVERSAL("SerializedValue"));

			if (attributeValue == null)
			{
				string message = Localizer.INVARIANT("There is no value associated to element");
				_logger.Error(message);
				throw new InvalidOperationException(message);
			}

			XAttribute typeAttribute = serializedElement.Attribute(Localizer.UNIVERSAL("Type"));

			if (typeAttribute == null)
			{
				string message = Localizer.INVARIANT("There is no type associated to element");
				_logger.Error(message);
				throw new InvalidOperationException(message);
			}

			IXmlValueSerializer serializer;
			try
			{
				// Lookup is by persisted name only, with no base-class fallback. An unknown name
				// surfaces as KeyNotFoundException and becomes a logged InvalidOperationException.
				serializer = GetSerializer(typeAttribute.Value);
			}
			catch (KeyNotFoundException)
			{
				string message = Localizer.INVARIANT("Unsupported type ") + typeAttribute.Value;
				_logger.Error(message);
				throw new InvalidOperationException(message);
			}

			return serializer.ParseObject(attributeValue.Value);
		}

		public XElement Serialize(string name, object objectToSerialize)
		{
			if (objectToSerialize == null)
			{
				throw new ArgumentNullException(nameof(objectToSerialize));
			}

			// A boxed nullable reports its underlying type, so an int? holding 5 is written by the
			// int serializer and typed System.Int32.
			Type type = objectToSerialize.GetType();
			IXmlValueSerializer serializer = GetSerializer(type);

			var attributes = new List<XAttribute>();
			// A null name simply leaves out the Name attribute.
			if (name != null)
			{
				attributes.Add(new XAttribute(Localizer.INVARIANT("Name"), name));
			}

			attributes.Add(new XAttribute(Localizer.INVARIANT("SerializedValue"), serializer.ExportObject(objectToSerialize)));
			attributes.Add(new XAttribute(Localizer.INVARIANT("Type"), serializer.GetPersistanceType()));

			return new XElement(Localizer.INVARIANT("Value"), attributes);
		}

		/// <summary>
		/// Gives the value and type strings that Serialize puts in its attributes without building
		/// an element; GetSerializedValues computes the same pair.
		/// </summary>
		public void GetObjectSerializedValues(object objectToSerialize, out string value, out string type)
		{
			if (objectToSerialize == null)
			{
				throw new ArgumentNullException(nameof(objectToSerialize));
			}

			Type realType = objectToSerialize.GetType();
			IXmlValueSerializer serializer = GetSerializer(realType);

			value = serializer.ExportObject(objectToSerialize);
			type = serializer.GetPersistanceType();
		}

		public void GetSerializedValues(object objectToSerialize, out string value, out string type)
		{
			if (objectToSerialize == null)
			{
				throw new ArgumentNullException(nameof(objectToSerialize));
			}

			Type realType = objectToSerialize.GetType();
			IXmlValueSerializer serializer = GetSerializer(realType);

			value = serializer.ExportObject(objectToSerialize);
			type = serializer.GetPersistanceType();
		}

		public object Parse(string value, string valueType)
		{
			// Scans the type-keyed serializers for one whose persisted name matches and parses
			// with the first found. First throws InvalidOperationException when none matches.
			return _serializers.Where(s => s.Value.GetPersistanceType() == valueType).Select(s => s.Value).First().ParseObject(value);
		}

		/// <summary>
		/// The key becomes the persisted type name, so values of T are written with it and reading
		/// by that name finds this serializer.
		/// </summary>
		public void RegisterEnum<T>(string key) where T : struct, IConvertible
		{
			if (!typeof(T).IsEnum)
			{
				throw new ArgumentException(Localizer.INVARIANT("Invalid enum type"));
			}

			var serializer = new XmlGenericNamedTypeSerializer<T>(key);
			RegisterSerializer(serializer);
		}

		public void RegisterSerializer<T>(XmlValueSerializer<T> serializer)
		{
			if (serializer == null)
			{
				throw new ArgumentNullException(nameof(serializer));
			}

			Type type = typeof(T);
			// Indexer assignment replaces any earlier serializer for the same type or persisted
			// name instead of throwing.
			_serializers[type] = serializer;
			_serializersByStringType[serializer.GetPersistanceType()] = serializer;
		}

		private XmlValueSerializer<T> GetSerializer<T>()
		{
			Type type = typeof(T);
			// The as-cast yields null when the match is registered for a base type of T, because a
			// serializer for the base is not an XmlValueSerializer<T>.
			return GetSerializer(type) as XmlValueSerializer<T>;
		}

		private IXmlValueSerializer GetSerializer(Type type)
		{
			_logger.Debug(Localizer.INVARIANT("GetSerializer({0})"), type.FullName);
			IXmlValueSerializer serializer;
			// The exact type is tried first; otherwise the search moves to the base class, so a
			// class derived from a registered class uses that class's serializer. Object and
			// interfaces have no base type, so an unmatched chain ends in a logged
			// InvalidOperationException.
			if (!_serializers.TryGetValue(type, out serializer))
			{
				if (type.BaseType == null)
				{
					string message = Localizer.INVARIANT("Unsupported type ") + type.FullName;
					_logger.Error(message);
					throw new InvalidOperationException(message);
				}

				return GetSerializer(type.BaseType);
			}

			return serializer;
		}

		private IXmlValueSerializer GetSerializer(string value)
		{
			// Throws KeyNotFoundException for an unknown name, which Deserialize(XElement)
			// catches.
			return _serializersByStringType[value];
		}

		private void InitializeBaseTypes()
		{
			RegisterSerializer(new XmlGenericTypeSerializer<bool>());
			RegisterSerializer(new XmlGenericTypeSerializer<char>());
			RegisterSerializer(new XmlGenericTypeSerializer<sbyte>());
			RegisterSerializer(new XmlGenericTypeSerializer<byte>());
			RegisterSerializer(new XmlGenericTypeSerializer<short>());
			RegisterSerializer(new XmlGenericTypeSerializer<ushort>());
			RegisterSerializer(new XmlGenericTypeSerializer<int>());
			RegisterSerializer(new XmlGenericTypeSerializer<uint>());
			RegisterSerializer(new XmlGenericTypeSerializer<long>());
			RegisterSerializer(new XmlGenericTypeSerializer<ulong>());
			RegisterSerializer(new XmlGenericTypeSerializer<float>());
			RegisterSerializer(new XmlGenericTypeSerializer<double>());
			RegisterSerializer(new XmlGenericTypeSerializer<decimal>());
			RegisterSerializer(new XmlGenericTypeSerializer<DateTime>());
			RegisterSerializer(new XmlGenericTypeSerializer<string>());
			RegisterSerializer(new XmlGenericTypeSerializer<Guid>());
			RegisterSerializer(new XmlGenericTypeSerializer<TimeSpan>());

			// Nullable forms are reached through Deserialize<T> and by name; string has no
			// nullable form because it is a reference type.
			RegisterSerializer(new XmlGenericTypeSerializer<bool?>());
			RegisterSerializer(new XmlGenericTypeSerializer<char?>());
			RegisterSerializer(new XmlGenericTypeSerializer<sbyte?>());
			RegisterSerializer(new XmlGenericTypeSerializer<byte?>());
			RegisterSerializer(new XmlGenericTypeSerializer<short?>());
			RegisterSerializer(new XmlGenericTypeSerializer<ushort?>());
			RegisterSerializer(new XmlGenericTypeSerializer<int?>());
			RegisterSerializer(new XmlGenericTypeSerializer<uint?>());
			RegisterSerializer(new XmlGenericTypeSerializer<long?>());
			RegisterSerializer(new XmlGenericTypeSerializer<ulong?>());
			RegisterSerializer(new XmlGenericTypeSerializer<float?>());
			RegisterSerializer(new XmlGenericTypeSerializer<double?>());
			RegisterSerializer(new XmlGenericTypeSerializer<decimal?>());
			RegisterSerializer(new XmlGenericTypeSerializer<DateTime?>());
			RegisterSerializer(new XmlGenericTypeSerializer<Guid?>());
			RegisterSerializer(new XmlGenericTypeSerializer<TimeSpan?>());

			RegisterSerializer(new TupleSerializer<int, int>());
			RegisterSerializer(new IpAddressSerializer());
			RegisterSerializer(new TimeZoneInfoSerializer());
			RegisterSerializer(new DrawingColorSerializer());
			RegisterSerializer(new ColorSerializer());
			RegisterSerializer(new VersionSerializer());
			RegisterSerializer(new DurationSerializer());
			RegisterSerializer(new AngleConventionSerializer());
			RegisterSerializer(new AngleValueSerializer());
			RegisterSerializer(new SensorPositionValueSerializer());
			RegisterSerializer(new SeverityLevelSerializer());
			RegisterSerializer(new PhysicalQuantitySerializer());
			RegisterSerializer(new PhysicalValueSerializer());
			RegisterSerializer(new RectifierSerializer());
			RegisterSerializer(new UnitSerializer());
			// One Sensitivity serializer instance also backs the Sensitivity? entry through
			// NullableSerializer.
			var sensitivitySerializer = new SensitivitySerializer();
			RegisterSerializer(sensitivitySerializer);
			RegisterSerializer(new NullableSerializer<Sensitivity>(sensitivitySerializer));
			RegisterSerializer(new PhysicalValueRangeSerializer());
			RegisterSerializer(new EncodingSerializer());
			RegisterSerializer(new Point2DSerializer());
			RegisterSerializer(new NullablePoint2DSerializer());
		}
	}
}
