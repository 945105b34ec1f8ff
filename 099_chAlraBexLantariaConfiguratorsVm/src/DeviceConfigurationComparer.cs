/*
 * Compares two device configurations by serializing each one to XML text through the configuration
 * persistence manager, parsing that text into an XmlDocument and handing both documents to a deep
 * XML comparer. The configurations count as equal only when that comparer reports equal documents,
 * and text that does not parse as XML yields false instead of an exception.
 */
using System;
using System.IO;
using System.Xml;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceConfigurationComparer;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Xml;

namespace ch.AlraBex.Lantaria.Configurators.Vm600
{
    /// <summary>
    /// Implements common methods to compare two devices configurations.
    /// </summary>
    public abstract class DeviceConfigurationComparer : IDeviceConfigurationComparer
    {
        #region IDeviceConfigurationComparer

        /// <inheritdoc />
        public bool CompareConfiguration(IDevice device1, IDevice device2)
        {
            // Only XmlException is caught, so any other exception raised while saving a
            // configuration reaches the caller.
            try
            {
                // Convert to XmlDocument 
                XmlDocument doc1 = GetXmlDocument(device1);
                XmlDocument doc2 = GetXmlDocument(device2);

                // Compare the 2 documents using a XmlComparer
                return _xmlComparer.AreDeepEquals(doc1, doc2);
            }
            catch(XmlException)
            {
                // XmlException is thrown if the serialized configuration is not valid XML
                return false;
            }
        }

        private XmlDocument GetXmlDocument(IConfigurationNode configurationNode)
        {
            string xmlString = string.Empty;

            // Serialize the configuration
            using (MemoryStream ms = new MemoryStream())
            {
                ConfigurationPersistanceManager.Instance.Save(ms, configurationNode, true, null, null);
                ms.Flush();

                // Rewinds the stream after writing. Without it the reader would start at the end
                // and return an empty string, which LoadXml rejects with an XmlException, so every
                // comparison would report false.
                ms.Position = 0;

                using (StreamReader sr = new StreamReader(ms))
                {
                    xmlString = sr.ReadToEnd();
                }
            }

            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(xmlString);

            return xmlDocument;
        }

        #endregion

        /// <summary>
        /// One comparer per instance, reused by every CompareConfiguration call on that instance.
        /// </summary>
        private readonly XmlComparer _xmlComparer = new XmlComparer();  
    }
}
