using ch.AlraBex.Lantaria.Extension;


namespace System.Xml
{
    /// <summary>
    /// Writes typed attribute values in forms the reader extension can parse back. A null value
    /// writes no attribute.
    /// </summary>
    public static class XmlWriterExtension
    {
        public static void WriteAttributeString<T>(
            this XmlWriter writer,
            string attributeName,
            T value)
        {
            // Returning here means null values leave out the attribute, so the reader side returns
            // its default.
            if(value == null)
            {
                return;
            }

            // Dispatch is on the static type T, so a value passed as object or through an
            // interface hits NotSupportedException.
            var type = typeof(T);
            string convertedValue;
            object packedValue = value;
            if(type.Equals(typeof(System.String)))
            {
                convertedValue = (string)packedValue;
            }
            else if (type.Equals(typeof(System.UInt32)))
            {
              convertedValue = System.Xml.XmlConvert.ToString((uint)packedValue);
            }
            else if (type.Equals(typeof(System.Int32)))
            {
              convertedValue = System.Xml.XmlConvert.ToString((int)packedValue);
            }
            else if (type.Equals(typeof(System.Boolean)))
            {
              convertedValue = System.Xml.XmlConvert.ToString((bool)packedValue);
            }
            else if (type.Equals(typeof(System.DateTime)))
            {
                convertedValue = System.Xml.XmlConvert.ToString(((DateTime)packedValue).ToUniversalTime(), System.Xml.XmlDateTimeSerializationMode.Utc);
            }
            else if (type.Equals(typeof(System.TimeSpan)))
            {
                convertedValue = System.Xml.XmlConvert.ToString((TimeSpan)packedValue);
            }
            else if (type.Equals(typeof(System.Guid)))
            {
                convertedValue = System.Xml.XmlConvert.ToString((Guid)packedValue);
            }
            else if (type.Equals(typeof(System.Int64)))
            {
                convertedValue = System.Xml.XmlConvert.ToString((long)packedValue);
            }
            else if (type.Equals(typeof(System.Single)))
            {
                convertedValue = System.Xml.XmlConvert.ToString((float)packedValue);
            }
            else if (type.Equals(typeof(System.Byte)))
            {
                convertedValue = System.Xml.XmlConvert.ToString((byte)packedValue);
            }
            else if (type.Equals(typeof(System.Double)))
            {
                convertedValue = System.Xml.XmlConvert.ToString((double)packedValue);
            }
            else if (type.Equals(typeof(System.Decimal)))
            {
              // Normalize removes trailing zeros, so 1.500m is written as "1.5".
              convertedValue = System.Xml.XmlConvert.ToString(((decimal)packedValue).Normalize());
            }
            else if (type.Equals(typeof(System.UInt16)))
            {
                convertedValue = System.Xml.XmlConvert.ToString((ushort)packedValue);
            }
            else if (type.IsEnum)
            {
              // Enums are written by name. A value with no name gives null, and
              // WriteAttributeString then writes an empty attribute.
              convertedValue = Enum.GetName(type, packedValue);
            }
            else
            {
                throw new NotSupportedException();
            }
            writer.WriteAttributeString(attributeName, convertedValue);
        }

      public static void WriteAttributeString<T>(
        this XmlWriter writer, 
        string attributeName, 
        T value, 
        Func<T, string> converter)
      {
        if(value == null)
        {
          return;
        }

        writer.WriteAttributeString(
          attributeName,
          converter(value));
      }

      /// <summary>
      /// Writes only when value differs from comparisonValue, so attributes that equal the default
      /// are left out. The reference test skips the pair when both are null, or when both are the
      /// same boxed instance.
      /// </summary>
      public static void WriteDifferentAttributeString<T>(
        this XmlWriter writer,
        string attributeName, 
        T value,
        T comparisonValue)
      {
        if ((object)value != (object)comparisonValue)
        {
          if (value == null ||
              !value.Equals(comparisonValue))
          {
            WriteAttributeString(writer, attributeName, value);
          }
        }
      }

      public static void WriteDifferentAttributeString<T>(
        this XmlWriter writer,
        string attributeName, 
        T value,
        T comparisonValue, 
        Func<T, string> converter)
      {
        // value.Equals is called with no null check, so a null value throws here.
        if (!value.Equals(comparisonValue))
        {
          WriteAttributeString(writer, attributeName, value, converter);
        }
      }
    }
}
