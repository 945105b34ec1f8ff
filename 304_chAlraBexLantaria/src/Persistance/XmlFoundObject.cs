using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Persistance
{
    /// <summary>
    /// Object read from a document; the dictionaries below cover only the items that were loaded.
    /// </summary>
    public class XmlFoundObject : XmlObject, IXmlFoundItem
    {
        /// <summary>
        /// the node element which is the reference to this object element in the document
        /// </summary>
        public XElement ObjectNode
        {
            get;
        }

        /// <summary>
        /// Gets the property values indexed by their name - all property values may not be available.
        /// </summary>
        public Dictionary<string, XmlFoundProperty> PropertyValuesByName
        {
            get
            {
                // Built anew on each access; ToDictionary throws if two loaded properties share a
                // name.
                return XmlItems.OfType<XmlFoundProperty>().ToDictionary((property) => property.PropertyName, (property) => property);
            }
        }

        /// <summary>
        /// Gets the object items indexed by their names - all object items may not be available.
        /// </summary>
        public Dictionary<string, XmlFoundObject> ObjectByName
        {
            get
            {
                // Throws when two loaded sub objects share a name or a sub object has a null Name.
                return XmlItems.OfType<XmlFoundObject>().ToDictionary((foundObject) => foundObject.Name, (foundObject) => foundObject);
            }
        }

        /// <summary>
        /// Gets the collections indexed by their names - all collections may not be available.
        /// </summary>
        public Dictionary<string, XmlFoundCollection> CollectionByName
        {
            get
            {
                return XmlItems.OfType<XmlFoundCollection>().ToDictionary((foundObject) => foundObject.Name, (foundObject) => foundObject);
            }
        }

        /// <summary>
        /// Gets the provided object items indexed by their names - all provides object items may not be available.
        /// </summary>
        public Dictionary<string, XmlFoundProvidedObject> ProvidedObjectByName
        {
            get
            {
                // Throws on duplicate or null provided object names, like the other lookups.
                return XmlItems.OfType<XmlFoundProvidedObject>().ToDictionary((providedObject) => providedObject.Name, (providedObject) => providedObject);
            }
        }

        /// <summary>
        /// Null items become an empty array in the base class.
        /// </summary>
        public XmlFoundObject(XElement objectNode, string nodeType, string nodeIdentifier, IXmlFoundItem[] xmlItems, string name = null) : base(nodeIdentifier, nodeType, xmlItems?.Cast<IXmlItem>().ToArray(), name)
        {
            ObjectNode = objectNode;
        }
    }
}
