/*
 * Defines the base for migrations of serialized object nodes, plus helpers that build new nodes.
 * Each subclass is keyed by ObjectNodeType and applies its change to one element in
 * ApplyModification. IsNodeIdentifierValid narrows that to nodes whose Id attribute matches.
 * CreateObject builds an element from an XmlObject recursively: CreateProperty for properties,
 * itself for nested objects, and XmlObjectNewCollectionModification.CreateCollection for
 * collections, which calls back into CreateObject.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance
{
    public abstract class XmlObjectModification
    {
        public string ObjectNodeType { get; }
        public string ObjectName { get; }
        /// <summary>
        /// The protected setter lets a subclass that calls the one-argument base constructor set
        /// the filter afterwards.
        /// </summary>
        public string ObjectNodeIdentifier { get; protected set; }

        protected XmlObjectModification(string objectNodeType, string objectName = null, string objectNodeIdentifier = null)
        {
            ObjectNodeType = objectNodeType;
            ObjectName = objectName;
            ObjectNodeIdentifier = objectNodeIdentifier;
        }

        /// <summary>
        /// True when no identifier is configured, or when the node has an Id attribute equal to it.
        /// A node lacking Id never matches a set identifier.
        /// </summary>
        protected bool IsNodeIdentifierValid(XElement objectNode)
        {
            return ObjectNodeIdentifier == null || objectNode.Attribute("Id") != null && objectNode.Attribute("Id")?.Value == ObjectNodeIdentifier;
        }

        public abstract void ApplyModification(XElement objectNode);

        protected static XElement CreateObject(XmlObject xmlObject)
        {
            var element = new XElement(XmlObject.OBJECT);
            if (xmlObject.Name != null)
            {
                element.Add(new XAttribute(XmlObject.NAME, xmlObject.Name));
            }
            if (!string.IsNullOrEmpty(xmlObject.NodeType))
            {
                element.Add(new XAttribute(XmlObject.NODE_TYPE, xmlObject.NodeType));
            }
            // A generated Guid wins over a fixed NodeIdentifier, and a fresh one is drawn on every
            // call, so each inserted copy gets its own identifier.
            if (xmlObject.GenerateNewNodeIdentifier)
            {
                element.Add(new XAttribute(XmlObject.NODE_IDENTIFIER, Guid.NewGuid().ToString()));
            }
            else if (!string.IsNullOrEmpty(xmlObject.NodeIdentifier))
            {
                element.Add(new XAttribute(XmlObject.NODE_IDENTIFIER, xmlObject.NodeIdentifier));
            }
            // Items of any other IXmlItem type, such as XmlProvidedObject, match none of the
            // branches and are not written.
            foreach (var item in xmlObject.XmlItems)
            {
                if (item is XmlProperty prop)
                {
                    element.Add(CreateProperty(prop));
                }
                else if (item is XmlObject obj)
                {
                    element.Add(CreateObject(obj));
                }
                else if (item is XmlCollection collection)
                {
                    element.Add(XmlObjectNewCollectionModification.CreateCollection(collection));

                }
            }
            return element;
        }

        /// <summary>
        /// All three attributes are always written; a null name, value or type makes the XAttribute
        /// constructor throw ArgumentNullException.
        /// </summary>
        protected static XElement CreateProperty(XmlProperty property)
        {
            var element = new XElement(XmlProperty.PROPERTY);
            element.Add(new XAttribute(XmlProperty.NAME, property.PropertyName));
            element.Add(new XAttribute(XmlProperty.VALUE, property.PropertyValue));
            element.Add(new XAttribute(XmlProperty.TYPE, property.PropertyType));
            return element;
        }

    }

    public abstract class XmlObjectSubObjectModificationBase: XmlObjectModification
    {
        public string SubObjectName { get; }

        protected XmlObjectSubObjectModificationBase(string objectNodeType, string subObjectName, string objectNodeIdentifier= null)
            : base(objectNodeType, null, objectNodeIdentifier)
        {
            SubObjectName = subObjectName;
        }

        /// <summary>
        /// Returns false when the identifier filter rejects the node or when no child Object has
        /// Name equal to SubObjectName. Two such children make SingleOrDefault throw.
        /// </summary>
        protected bool TryGetSubObjectNode(XElement objectNode, out XElement subObjectNode)
        {
            if (IsNodeIdentifierValid(objectNode))
            {
                subObjectNode = objectNode.Elements("Object").SingleOrDefault(o => o.Attribute("Name") != null && o.Attribute("Name").Value == SubObjectName);
                return subObjectNode != null;
            }
            subObjectNode = null;
            return false;
        }
    }
}
