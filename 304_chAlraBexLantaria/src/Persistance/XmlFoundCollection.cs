using System.Xml.Linq;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Persistance
{
    /// <summary>
    /// A collection read from a document that keeps its source element so that edits can be applied
    /// to it.
    /// </summary>
    public class XmlFoundCollection : XmlCollection, IXmlFoundItem
    {
        /// <summary>
        /// the XML element of the collection (everything stays in this node)
        /// </summary>
        public XElement CollectionElement
        {
            get;
        }

        /// <summary>
        /// The found collection objects
        /// </summary>
        public new IEnumerable<XmlFoundObject> CollectionObjects
        {
            // Hides the base property with the found type; both return the same sequence, which
            // was passed to the base.
            get;
        }

        public XmlFoundCollection(XElement collectionElement, string collectionName, IEnumerable<XmlFoundObject> collectionObjects) : base(collectionName, collectionObjects)
        {
            CollectionElement = collectionElement;
            CollectionObjects = collectionObjects;
        }

    }
}
