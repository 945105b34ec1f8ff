using System.Xml;
using ch.AlraBex.Lantaria.Xml;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Common
{
    public static partial class Helper
    {
        /// <summary>
        /// Returns false instead of throwing when either string is not well-formed XML, so
        /// malformed input never compares equal.
        /// </summary>
        public static bool AreConfigurationEquals(string configurationA, string configurationB)
        {
            try
            {
                // Convert the xml string to object
                var configurationDocA = new XmlDocument();
                configurationDocA.LoadXml(configurationA);

                // Remove configuration ID as it will affect the comparison result
                RemoveConfigIdNode(configurationDocA);

                var configurationDocB = new XmlDocument();
                configurationDocB.LoadXml(configurationB);

                // Remove configuration ID as it will affect the comparison result
                RemoveConfigIdNode(configurationDocB);

                // Compare two object
                var xmlComparer = new XmlComparer();

                return xmlComparer.AreDeepEquals(configurationDocA, configurationDocB);
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Only the root element's id attribute is dropped; ids on nested elements still take part
        /// in the comparison.
        /// </summary>
        private static void RemoveConfigIdNode(XmlDocument configuration)
        {
            // Remove the attribute inside the device board configuration
            if (configuration.DocumentElement != null)
            {
                // Yields null when the root has no such attribute, in which case the following
                // Remove has nothing to remove.
                var configIdAttribute = configuration.DocumentElement.Attributes.GetNamedItem(ATTR_NAME_ID) as XmlAttribute;
            
                configuration.DocumentElement.Attributes.Remove(configIdAttribute);
            }
        }
    }
}
