/*
 * Adds a new collection element, built from an XmlCollection, as the last child of each matching
 * object node. CreateCollection writes the optional Name attribute and one object element per
 * entry through the base CreateObject. CreateObject in turn calls CreateCollection for collections
 * nested inside objects.
 */
using System;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance
{
    public class XmlObjectNewCollectionModification : XmlObjectModification
    {
        public XmlCollection CollectionToAdd { get; }
        /// <summary>
        /// Declares its own ObjectNodeIdentifier, hiding the base property. ApplyModification reads
        /// this one, while the base copy stays null.
        /// </summary>
        public string ObjectNodeIdentifier { get; }

        public XmlObjectNewCollectionModification(string objectNodeType, XmlCollection collectionToAdd, string objectNodeIdentifier = null)  
            : base(objectNodeType)
        {
            // A name is required only here: CreateCollection accepts unnamed collections, since
            // nested ones reach it through CreateObject without this check.
            if (collectionToAdd.Name == null)
            {
                throw new ArgumentException(@"Collection name must be specified if a collection should be added to a xml object node");
            }
            CollectionToAdd = collectionToAdd;
            ObjectNodeIdentifier = objectNodeIdentifier;
        }

        public override void ApplyModification(XElement objectNode)
        {
            if (objectNode == null) throw new ArgumentNullException(nameof(objectNode));
            if (ObjectNodeIdentifier == null || objectNode.Attribute("Id")?.Value == ObjectNodeIdentifier)
            {
                var collectionElement = CreateCollection(CollectionToAdd);
                objectNode.Add(collectionElement);
            }
        }

        internal static XElement CreateCollection(XmlCollection xmlCollection)
        {
            var collectionElement = new XElement(XmlCollection.COLLECTION);
            if (xmlCollection.Name != null)
            {
                collectionElement.Add(new XAttribute(XmlCollection.NAME, xmlCollection.Name));
            }
            foreach (var collectionObject in xmlCollection.CollectionObjects)
            {
                var objectElement = CreateObject(collectionObject);
                collectionElement.Add(objectElement);
            }
            return collectionElement;
        }
    }
}
