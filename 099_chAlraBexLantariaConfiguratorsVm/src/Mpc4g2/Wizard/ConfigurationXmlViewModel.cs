/*
 * Parses an XML configuration string into a tree of display nodes carrying the tag text used to
 * render it. Setting DeviceConfiguration triggers HandleAfterNewValueSet, which loads the XML and
 * builds the tree, then publishes the root as XmlDisplayNode. BuildDisplayNode recurses over the
 * XML nodes. Each call returns the node plus either a closing-tag node or null, and the parent
 * keeps only the non-null entries.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard
{
    public class ConfigurationXmlViewModel : LantariaViewModel
    {
        public string DeviceConfiguration
        {
            get => GetValue<string>(nameof(DeviceConfiguration));

            set => SetValue(value, nameof(DeviceConfiguration));
        }

        public XmlDisplayNode XmlDisplayNode
        {
            get => GetValue<XmlDisplayNode>();
            private set => SetValue(value);
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            if (propertyName == nameof(DeviceConfiguration))
            {
                // Null or empty input leaves XmlDisplayNode unchanged; malformed XML makes LoadXml
                // throw an XmlException.
                if (newValue is string deviceConfiguration && string.IsNullOrEmpty(deviceConfiguration) == false)
                {
                    var xml = new XmlDocument();
                    xml.LoadXml(deviceConfiguration);
                    var displayNodes = BuildDisplayNode(xml);
                    // The root passed in is the XmlDocument itself, so index 0 is the document
                    // node; the document's closing node at index 1 is discarded.
                    XmlDisplayNode = displayNodes[0];
                }
            }
        }

        /// <summary>
        /// Returns a two-element array: the display node, then a closing-tag node or null when the
        /// node needs no closing tag.
        /// </summary>
        private static XmlDisplayNode[] BuildDisplayNode(XmlNode xmlNode)
        {
            static bool IsNotNull(XmlDisplayNode node)
            {
                return node != null;
            }

            var displayNode = new XmlDisplayNode
            {
                NodeType = xmlNode.NodeType,
                Prefix = "<",
                Name = xmlNode.Name,
                Value = xmlNode.Value,
                Suffix = string.Empty,
                InnerText = xmlNode.InnerText
            };

            // XmlNode.Attributes is null for non-element nodes such as text and comments.
            if (xmlNode.Attributes != null)
            {
                foreach (XmlAttribute attribute in xmlNode.Attributes)
                {
                    var displayAttribute = new XmlDisplayAttribute
                    {
                        Name = attribute.Name,
                        Value = attribute.Value
                    };
                    displayNode.Attributes.Add(displayAttribute);
                }
            }

            displayNode.ChildrenNodes.Clear();
            foreach (XmlNode childNode in xmlNode.ChildNodes)
            {
                // Each child adds its own node and, if present, its closing node, so closing tags
                // appear as siblings directly after the child they close.
                displayNode.ChildrenNodes.AddRange(BuildDisplayNode(childNode).Where(IsNotNull));
            }

            var suffix = "/>";
            XmlDisplayNode closingNode = null;

            // Example: for <a x="1"/>, suffix stays "/>"; for <a>t</a>, the text child makes
            // suffix ">" and adds a closing node with prefix "</" and name "a".
            if (displayNode.ChildrenNodes.Any() || displayNode.InnerText.Any())
            {
                suffix = ">";
                // Comment nodes get the ">" suffix but no closing node.
                if (displayNode.NodeType != XmlNodeType.Comment)
                {
                    closingNode = new XmlDisplayNode
                    {
                        NodeType = XmlNodeType.Element,
                        Prefix = "</",
                        Name = displayNode.Name,
                        Suffix = "/>"
                    };
                }
            }

            // The suffix goes on the last attribute when there is one, so the tag end renders
            // after the attributes rather than after the name.
            if (displayNode.Attributes.Any())
            {
                displayNode.Attributes.Last().Suffix = suffix;
            }
            else
            {
                displayNode.Suffix = suffix;
            }

            return new[] { displayNode, closingNode };
        }
    }
}
