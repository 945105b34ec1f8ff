using System.Xml.Serialization;
namespace System.Xml.Convert
{
    /// <summary>
    /// Tools to serialize and deserialize objects.
    /// </summary>
    public static class SerializationExtension
    {
        /// <summary>
        /// <code>object.SerializeObject()</code><br />
        /// Serialize an instance into string.
        /// </summary>
        /// <typeparam name="T">Type of the object to serialize.</typeparam>
        /// <param name="objectToSerialize">Object to serialize.</param>
        /// <returns>Serial string of object.</returns>
        public static string SerializeObject<T>(this T objectToSerialize)
        {
            var settings = new XmlWriterSettings
            {
                OmitXmlDeclaration = true,
                Indent = true
            };

            // The serializer uses the run-time type, so derived instances serialize with all their
            // members. A null object throws here.
            var serializer = new XmlSerializer(objectToSerialize.GetType());
            var sw = new System.IO.StringWriter();
            using (var writer = XmlWriter.Create(sw, settings))
            {
                // The empty namespace set drops the xsi and xsd declarations from the root
                // element.
                serializer.Serialize(writer, objectToSerialize, new XmlSerializerNamespaces(
               new[] { XmlQualifiedName.Empty }));
                // Flushing before reading sw is required, or buffered output may be missing from
                // the result.
                writer.Flush();
                return sw.ToString();
            }
        }

      /// <summary>
      /// Deserialize an instance from string.
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="value"></param>
      /// <returns></returns>
      public static T DeserializeObject<T>(this string value)
      {
        // DeserializeObject uses typeof(T), so text from a derived type needs a matching T or an
        // XmlInclude declaration. Whitespace-only nodes are ignored while reading.
        var serializer = new XmlSerializer(typeof(T));
        return (T)serializer.Deserialize(XmlReader.Create(new System.IO.StringReader(value),
          new XmlReaderSettings
          {
            IgnoreWhitespace = true
          }));
      }
     }
}
