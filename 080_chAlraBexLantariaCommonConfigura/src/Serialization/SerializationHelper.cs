using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization
{
    /// <summary>
    /// This class is used to serialize configurations to and from disk and networks. It will support objects of type IDefinedObject,
    /// so all configuration roots need to implement that interface.
    /// </summary>
    public static class SerializationHelper
    {

        /// <summary>
        /// Serialize a configuration root node to a file.
        /// </summary>
        public static void SerializeToFile(IConfigurationRootNode configuration, string fileName)
        {
            // FileMode.Create replaces an existing file, so a failure during writing can leave it
            // truncated.
            using (SafeFinalizerFileStream fileStream = new SafeFinalizerFileStream(fileName, FileMode.Create))
                SerializeToStream(configuration, fileStream, true);
        }


        /// <summary>
        /// Serialize a configuration to a stream.
        /// </summary>
        public static void SerializeToStream(IDefinedObject definedObject, Stream stream, bool includeHeader = true)
        {
            // The dynamic cast picks the Save overload from the runtime type of the object rather
            // than from IDefinedObject.
            ConfigurationPersistanceManager.Instance.Save(stream, (dynamic)definedObject, includeHeader);
        }

        /// <summary>
        /// Deserialize an internal configuration object with its root node being of the specified generic type parameter
        /// </summary>
        public static T DeserializeFromFile<T>(string fileName, bool convertIfOlder,
            bool correctIfErrors, out bool hasBeenConverted) where T : IDefinedObject
        {
            using (SafeFinalizerFileStream fileStream = new SafeFinalizerFileStream(fileName, FileMode.Open))
                return DeserializeFromStream<T>(fileStream, convertIfOlder, correctIfErrors, out hasBeenConverted, out var _);
        }


        /// <summary>
        ///This method deserializes a stream that can contain any internal configurable object, returning
        /// an object of the specified generic type parameter.
        /// </summary>
        /// <param name="stream">The stream that contain the serialized configuration.</param>
        /// <param name="convertIfOlder">Whether or not an older configuration can be accepted and converted to the lates supported one.</param>
        public static T DeserializeFromStream<T>(Stream stream, bool convertIfOlder,
            bool correctIfErrors, out bool hasBeenConverted, out IEnumerable<ReferencingRequest> unresolvedReferencingRequests) where T : IDefinedObject
        {
            try
            {
                // The correctIfErrors argument is forwarded as given.
                return ConfigurationPersistanceManager.Instance.Load<T>(stream, out hasBeenConverted, out unresolvedReferencingRequests, convertIfOlder, correctIfErrors);
            }
            catch (InvalidConfigurationException exc)
            {
                _logger.Error(exc);
                // Rethrown as is, keeping the original stack trace, so the caller sees the same
                // exception that was logged.
                throw;
            }
            catch (InvalidVersionException exc)
            {
                _logger.Error(exc);
                throw;
            }
            catch (Exception exc)
            {
                _logger.Fatal(exc, "Unhandled Exception");
                // Any other failure is wrapped, so callers only need to catch
                // InvalidConfigurationException and InvalidVersionException.
                throw new InvalidConfigurationException(exc, "Unhandled Exception");
            }
        }

        public static string SerializeToString(IDefinedObject definedObject, bool includeHeader = true)
        {
            // Using a SmallBlockMemoryStream instead of a limited MemoryStream
            using (var memoryStream = new Aethon.IO.SmallBlockMemoryStream())
            {
                SerializeToStream(definedObject, memoryStream, includeHeader);
                memoryStream.Flush();
                // The stream is rewound after writing, since otherwise the reader would start at
                // the end and return an empty string.
                memoryStream.Position = 0;

                // Disposing the reader also disposes the memory stream; the outer using then
                // disposes it a second time.
                using (StreamReader reader = new StreamReader(memoryStream))
                    return reader.ReadToEnd();
            }
        }

        public static T DeserializeFromString<T>(string serializedXml, out IEnumerable<ReferencingRequest> unresolvedReferencingRequests) where T : IDefinedObject
        {
            // The string is encoded as UTF-8, so any encoding named in the XML declaration is not
            // what decides how the bytes are read.
            using (var memStream = new MemoryStream(Encoding.UTF8.GetBytes(serializedXml)))
            {
                // String input always accepts older versions and conversion, and the caller is not
                // told whether a conversion happened.
                return DeserializeFromStream<T>(memStream, true, true, out _, out unresolvedReferencingRequests);
            }
        }

        public static string UpdateFromString(string serializedXml)
        {
            var docAsXml = XDocument.Parse(serializedXml);
            // Whether the document was converted is not reported; the updated text is returned
            // either way.
            var updatedDoc = UpdateDocument(docAsXml, out _);
            return updatedDoc.ToString();
        }

        public static XDocument UpdateDocument(XDocument document, out bool hasBeenConverted)
        {
            return ConfigurationPersistanceManager.Instance.UpdateDocument(document, out hasBeenConverted);
        }

        public static void RemoveAllNamespaces(XElement element)
        {
            // Assigning a plain local name drops the namespace of this element; namespace
            // declarations are removed and other attributes are left as they are.
            element.Attributes().Where(a => a.IsNamespaceDeclaration).Remove();
            element.Name = element.Name.LocalName;
            foreach (var subElement in element.Elements())
            {
                RemoveAllNamespaces(subElement);
            }
        }

        private static readonly Logger _logger = LoggerProvider.GetLogger("Configuration.SerializationHelper");
    }
}
