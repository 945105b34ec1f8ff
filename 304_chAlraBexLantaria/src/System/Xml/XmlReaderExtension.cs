namespace System.Xml
{
    /// <summary>
    /// Reads typed attribute values from the reader's current element using XmlConvert parsing.
    /// </summary>
    public static class XmlReaderExtension
    {
      /// <summary>
      /// <code>reader.GetAttribute{T}(attributeName)</code><br />
      /// Gets xml attribute value of specified type.
      /// </summary>
      /// <typeparam name="T">Type of the attribute.</typeparam>
      /// <param name="reader"></param>
      /// <param name="attributeName">Name of attribute.</param>
      /// <returns>Xml attribute with specified name.</returns>
      public static T GetAttribute<T>(this XmlReader reader, string attributeName)
        {
            // GetAttribute returns null for a missing attribute. Most converters below then throw,
            // while string gives null back.
            var xmlValue = reader.GetAttribute(attributeName);
            object convertedValue;
            var type = typeof(T);

            if (type.Equals(typeof(System.String)))
            {
                convertedValue = xmlValue;
            }
            else if(type.Equals(typeof(System.Int32)))
            {
                convertedValue = System.Xml.XmlConvert.ToInt32(xmlValue);
            }
            else if (type.Equals(typeof(System.UInt32)))
            {
                convertedValue = System.Xml.XmlConvert.ToUInt32(xmlValue);
            }
            else if (type.Equals(typeof(System.Boolean)))
            {
                convertedValue = System.Xml.XmlConvert.ToBoolean(xmlValue);
            }
            else if (type.Equals(typeof(System.DateTime)))
            {
                // The value is normalized to UTC, to match what the writer extension emits.
                convertedValue = System.Xml.XmlConvert.ToDateTime(xmlValue, System.Xml.XmlDateTimeSerializationMode.Utc);
            }
            else if (type.Equals(typeof(System.TimeSpan)))
            {
                convertedValue = System.Xml.XmlConvert.ToTimeSpan(xmlValue);
            }
            else if (type.Equals(typeof(System.Guid)))
            {
                convertedValue = System.Xml.XmlConvert.ToGuid(xmlValue);
            }
            else if (type.Equals(typeof(System.Int64)))
            {
                convertedValue = System.Xml.XmlConvert.ToInt64(xmlValue);
            }
            else if (type.Equals(typeof(float)))
            {
                convertedValue = System.Xml.XmlConvert.ToSingle(xmlValue);
            }
            else if (type.IsEnum)
            {
                // Enums are checked before double and byte. The order matters little, since type
                // equality never matches an enum.
                convertedValue = Enum.Parse(type, xmlValue);
            }
            else if (type.Equals(typeof(System.Double)))
            {
                convertedValue = System.Xml.XmlConvert.ToDouble(xmlValue);
            }
            else if (type.Equals(typeof(System.Byte)))
            {
                convertedValue = System.Xml.XmlConvert.ToByte(xmlValue);
            }
            else
            {
                // Nullable types, Int16 and Decimal all fall through to this exception, although
                // the writer extension supports some of them.
                throw new NotSupportedException();
            }
            return (T)convertedValue;
        }


      /// <summary>
      /// <code>reader.TryGetAttribute{T}(attributeName, T defaultValue)</code><br />
      /// If xml attribute exists, returns its typed value. Otherwise returns default value.
      /// </summary>
      /// <typeparam name="T">Type of the attribute.</typeparam>
      /// <param name="reader"></param>
      /// <param name="attributeName">Name of attribute.</param>
      /// <param name="defaultValue">Default value to return if xml attribute doesn't exist.</param>
      /// <returns>Attribute value if exists, otherwise default value.</returns>
      public static T TryGetAttribute<T>(this XmlReader reader, string attributeName, T defaultValue)
      {
        // This reads the attribute a second time in order to parse it. A present but malformed
        // value still throws; it does not fall back to defaultValue.
        if (reader.GetAttribute(attributeName) == null)
        {
          return defaultValue;
        }

        return reader.GetAttribute<T>(attributeName);
      }

      /// <summary>
      /// <code>reader.TryGetAttribute{T}(attributeName, defaultValue, converter)</code><br />
      /// If xml attribute exists, returns its converted value.
      /// Otherwise returns default value.
      /// </summary>
      /// <typeparam name="T">Type to convert the attribute to.</typeparam>
      /// <param name="reader"></param>
      /// <param name="attributeName">Name of attribute.</param>
      /// <param name="defaultValue">Default value to return if xml attribute doesn't exist.</param>
      /// <param name="converter">Function to convert the attribute value.</param>
      /// <returns>Converted attribute value if exists, otherwise default value.</returns>
      public static T TryGetAttribute<T>(
        this XmlReader reader,
        string attributeName,
        T defaultValue,
        Func<string, T> converter)
      {
        var attributeValue = reader.GetAttribute(attributeName);
        if (attributeValue == null)
        {
          return defaultValue;
        }

        return converter(attributeValue);
      }
    }
}
