/*
 * Parses XML-formatted text into typed values and writes values back as XML text. TryConvertTo
 * maps the target type, with Nullable unwrapped, to the matching XmlConvert parser and reports
 * failure instead of throwing; ConvertTo wraps it and throws. Write goes the other way. Both sides
 * honour XmlSerializedEnumMemberAttribute names for enum members and use UTC for DateTime.
 */
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Serializing;
using System.Linq;
using System.Reflection;


namespace System.Xml
{
  public static class XmlConvertExtension
  {
    public static bool TryConvertTo<T>(this string xmlValue, out T parsedValue)
    {
      // value starts as default(T), which is what a Nullable target returns for null or empty text
      // and what unsupported types fall through with.
      var value = (object)default(T);
      bool validValue = true;

      // treat Nullable as its underlying type
      Type objectType = typeof(T);
      Type underlyingType = Nullable.GetUnderlyingType(objectType);
      // For a Nullable target, empty text means null and succeeds, e.g. "" as int? returns true
      // with null, whereas "" as int reaches XmlConvert.ToInt32, throws and returns false with 0.
      if (underlyingType != null)
      {
        // Null or empty value for a nullable type, returns a null object
        if ((xmlValue == null) ||
            ((string.IsNullOrEmpty(xmlValue)) && (underlyingType != typeof(string))))
        {
          parsedValue = (T)value;
          return true;
        }
        objectType = underlyingType;
      }

      // Null string, returns the default value
      if (xmlValue == null)
      {
        parsedValue = (T)value;
        return false;
      }

      try
      {
        // Is the outcome object an enum?
        if (objectType.IsEnum)
        {
          // Looks for a public static enum field whose XmlSerializedEnumMemberAttribute name
          // equals the text, and falls back to Enum.Parse on member names only if none matches.
          var serializedField = objectType.GetFields(BindingFlags.Public | BindingFlags.Static)
            .FirstOrDefault(f => f.GetCustomAttribute<XmlSerializedEnumMemberAttribute>()?.Name == xmlValue);
          parsedValue = (T)(serializedField != null ? serializedField.GetValue(null) : Enum.Parse(objectType, xmlValue));
          return true;
        }

        switch (Type.GetTypeCode(objectType))
        {
          case TypeCode.Boolean:
            value = System.Xml.XmlConvert.ToBoolean(xmlValue);
            break;

          case TypeCode.Char:
            value = System.Xml.XmlConvert.ToChar(xmlValue);
            break;

          case TypeCode.SByte:
            value = System.Xml.XmlConvert.ToSByte(xmlValue);
            break;

          case TypeCode.Byte:
            value = System.Xml.XmlConvert.ToByte(xmlValue);
            break;

          case TypeCode.Int16:
            value = System.Xml.XmlConvert.ToInt16(xmlValue);
            break;

          case TypeCode.UInt16:
            value = System.Xml.XmlConvert.ToUInt16(xmlValue);
            break;

          case TypeCode.Int32:
            value = System.Xml.XmlConvert.ToInt32(xmlValue);
            break;

          case TypeCode.UInt32:
            value = System.Xml.XmlConvert.ToUInt32(xmlValue);
            break;

          case TypeCode.Int64:
            value = System.Xml.XmlConvert.ToInt64(xmlValue);
            break;

          case TypeCode.UInt64:
            value = System.Xml.XmlConvert.ToUInt64(xmlValue);
            break;

          case TypeCode.Single:
            value = System.Xml.XmlConvert.ToSingle(xmlValue);
            break;

          case TypeCode.Double:
            value = System.Xml.XmlConvert.ToDouble(xmlValue);
            break;

          case TypeCode.Decimal:
            value = System.Xml.XmlConvert.ToDecimal(xmlValue);
            break;

          case TypeCode.DateTime:
            value = System.Xml.XmlConvert.ToDateTime(xmlValue, XmlDateTimeSerializationMode.Utc);
            break;

          case TypeCode.String:
            value = xmlValue;
            break;

          case TypeCode.Object:
            if (objectType == typeof(TimeSpan))
            {
              value = System.Xml.XmlConvert.ToTimeSpan(xmlValue);
            }
            else if (objectType == typeof(Guid))
            {
              value = System.Xml.XmlConvert.ToGuid(xmlValue);
            }
            else
            {
              // Object types other than TimeSpan and Guid are not parsed; the method returns false
              // with default(T).
              validValue = false;
            }
            break;

          default:
            validValue = false;
            break;
        }
      }
      catch (Exception)
      {
        // Any parse exception, including overflow or bad format, turns into false with default(T).
        parsedValue = default(T);
        return false;
      }

      parsedValue = (T)value;
      return validValue;
    }

    public static T ConvertTo<T>(string xmlValue)
    {
      T parsedValue;
      if (!TryConvertTo<T>(xmlValue, out parsedValue))
      {
        throw new ArgumentException("xmlValue");
      }
      return parsedValue;
    }

    public static string Write(this object value)
    {
      var type = value.GetType();
      if (type.IsEnum)
      {
        // GetName returns null for a value with no single named member, such as a flag
        // combination, and then null is returned.
        var name = Enum.GetName(type, value);
        var serializedMember = name == null ? null : type.GetField(name).GetCustomAttribute<XmlSerializedEnumMemberAttribute>();
        return serializedMember != null ? serializedMember.Name : name;
      }

      var typeCode = Type.GetTypeCode(type);

      switch (typeCode)
      {
        case TypeCode.DateTime:
          // The value is converted to universal time before being written in Utc mode;
          // ToUniversalTime treats a DateTime of Unspecified kind as local.
          var dateValue = (DateTime)value;
          return System.Xml.XmlConvert.ToString(dateValue.ToUniversalTime(), 
           XmlDateTimeSerializationMode.Utc);

        case TypeCode.String:
          return (string)value;

        default:
          // dynamic picks the XmlConvert.ToString overload for the runtime type, so a type without
          // one fails at run time with a binder exception.
          return System.Xml.XmlConvert.ToString((dynamic)value);
      }
    }
  }
}
