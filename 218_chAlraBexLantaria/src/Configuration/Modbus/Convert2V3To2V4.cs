/*
 * Upgrades the Modbus package's stored XML from version 2.3 to 2.4. Each network Modbus
 * connection's flat IPAddress and Port properties are replaced by two nested connection-info
 * objects: an enabled primary one that carries the old address and port, and a disabled fallback
 * one with an empty host and the default port. The constructor hands DoUpdate to the
 * GenericXmlUpgrade base, which calls it with the document. DoUpdate queues the additions for
 * every connection and removes the old property elements during the loop, then applies the queued
 * modifications in one batch and returns the same document.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ModbusTexts = ch.AlraBex.Lantaria.Localization.Packages.Modbus.Modbus;

namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    public class Convert2V3To2V4 : GenericXmlUpgrade
    {
        /// <summary>
        /// Port used for the primary connection when a connection has no Port property, and used
        /// for every fallback connection.
        /// </summary>
        private const string DEFAULT_PORT_NUMBER = "502";

        /// <summary>
        /// Type under which the new child objects and the selected-value change are registered;
        /// DoUpdate passes the same text as a literal to GetObjects, so both must change together.
        /// </summary>
        private const string NODE_TYPE_MODBUS_CONNECTION = "Lantaria.Modbus.NetworkModbusConnection";

        private const string HOST_NAME_PROPERTY_NAME = "HostNameOrAddress";

        private const string PORT_PROPERTY_NAME = "Port";

        /// <summary>
        /// Registers this step for the Modbus package from 2.3 to 2.4, with DoUpdate as the
        /// transformation.
        /// </summary>
        public Convert2V3To2V4()
            : base(ModbusGlobalProvider.PackageId, new System.Version(2, 3), new System.Version(2, 4), DoUpdate)
        {
        }

        /// <summary>
        /// Apply changes to node with type ch.AlraBex.Lantaria.Configuration.NetworkModbusConnection.
        /// </summary>
        /// <param name="document">
        /// The <see cref="XDocument"/>
        /// </param>
        /// <returns>
        /// The <see cref="XDocument"/>
        /// </returns>
        private static XDocument DoUpdate(XDocument document)
        {
            // Filled for all connections and applied in one call after the loop.
            var modifications = new List<XmlObjectModification>();

            List<XmlFoundObject> objects = SerializationConversionHelper.GetObjects(document, "Lantaria.Modbus.NetworkModbusConnection", new List<string> { "IPAddress", "Port" });
            foreach (XmlFoundObject foundObject in objects)
            {
                // A connection without IPAddress gets an empty host name in its primary info.
                string primaryHostName = string.Empty;
                if (foundObject.PropertyValuesByName.TryGetValue("IPAddress", out var property))
                {
                    primaryHostName = property.PropertyValue;
                }

                // For example, a connection stored with only IPAddress ends up with primary port
                // "502".
                string primaryPort = DEFAULT_PORT_NUMBER;
                if (foundObject.PropertyValuesByName.TryGetValue("Port", out var property2))
                {
                    primaryPort = property2.PropertyValue;
                }

                var primaryConnectionInfo = CreateConnectionInfo(
                    "PrimaryConnectionInfo",
                    ModbusTexts.NetworkModbusConnection_PrimaryConnection,
                    primaryHostName,
                    primaryPort,
                    false);

                // The fallback info never takes a value from the old connection; it is created
                // disabled with an empty host.
                var fallbackConnectionInfo = CreateConnectionInfo(
                    "FallbackConnectionInfo",
                    ModbusTexts.NetworkModbusConnection_FallbackConnection,
                    string.Empty,
                    DEFAULT_PORT_NUMBER,
                    true);

                var propertyValueSelected = new XmlProperty(
                    LantariaPersistencyStrings.AconcaguaDataSelected,
                    PersistencyStrings.ATTRIBUTE_TYPE_STRING,
                    ModbusTexts.NetworkModbusConnection);

                // Both info objects are added as children of the found connection, located by its
                // NodeIdentifier.
                modifications.Add(
                    new XmlObjectNewObjectModification(
                        NODE_TYPE_MODBUS_CONNECTION,
                        primaryConnectionInfo,
                        foundObject.NodeIdentifier));

                modifications.Add(
                    new XmlObjectNewObjectModification(
                        NODE_TYPE_MODBUS_CONNECTION,
                        fallbackConnectionInfo,
                        foundObject.NodeIdentifier));

                // Sets AconcaguaDataSelected on the same connection node to the
                // ModbusTexts.NetworkModbusConnection value.
                modifications.Add(
                    new XmlObjectPropertyValueModification(
                        NODE_TYPE_MODBUS_CONNECTION,
                        LantariaPersistencyStrings.AconcaguaDataSelected,
                        string.Empty,
                        ModbusTexts.NetworkModbusConnection,
                        objectNodeIdentifier: foundObject.NodeIdentifier));

                // These removals act on the document at once, while the additions above wait for
                // ApplyObjectModifications; the null-conditional skips a property the connection
                // did not have.
                property?.PropertyElement.Remove();
                property2?.PropertyElement.Remove();
            }

            SerializationConversionHelper.ApplyObjectModifications(document, modifications);
            return document;
        }

        /// <summary>
        /// Builds a NetworkModbusConnectionInfo object under the element name nodeName with six
        /// properties; booleans are written in lower case, so isDisabled true becomes "true".
        /// </summary>
        private static XmlObject CreateConnectionInfo(
            string nodeName,
            string propertyNameValue,
            string hostNameOrAddress,
            string port,
            bool isDisabled)
        {
            return new XmlObject(
                true,
                "Lantaria.Modbus.NetworkModbusConnectionInfo",
                new IXmlItem[]
                {
                    new XmlProperty(PersistencyStrings.ATTRIBUTE_PROPERTY_NAME, PersistencyStrings.ATTRIBUTE_TYPE_STRING, propertyNameValue),
                    new XmlProperty(LantariaPersistencyStrings.AconcaguaDataTransformEnabled, "System.Boolean", false.ToString().ToLower()),
                    new XmlProperty("IsDisabled", "System.Boolean", isDisabled.ToString().ToLower()),
                    new XmlProperty("Description", PersistencyStrings.ATTRIBUTE_TYPE_STRING, string.Empty),
                    new XmlProperty("HostNameOrAddress", PersistencyStrings.ATTRIBUTE_TYPE_STRING, hostNameOrAddress),
                    new XmlProperty("Port", "HD", port)
                },
                nodeName);
        }
    }
}
