/*
 * Adds a new object to named collections inside objects of one node type. Apply it to an object
 * element: it checks the optional identifier, then appends a new element built by CreateObject
 * from ObjectToAdd to each matching direct collection child.
 */
using System;
using System.Xml.Linq;
using System.Linq;
using System.Xml.XPath;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Persistance
{
    public class XmlObjectCollectionNewObjectModification : XmlObjectModification
    {
        public string CollectionName
        {
            get;
        }
        public XmlObject ObjectToAdd
        {
            get;
        }
        public string ObjectNodeIdentifier
        {
            get;
        }
        public XmlObjectCollectionNewObjectModification(string objectNodeType, string collectionName, XmlObject objectToAdd, string objectNodeIdentifier = null) : base(objectNodeType, null, null)
        {
            CollectionName = collectionName;
            ObjectToAdd = objectToAdd;
            ObjectNodeIdentifier = objectNodeIdentifier;
        }

        public override void ApplyModification(XElement objectNode)
        {
            if (objectNode == null)
            {
                throw new ArgumentNullException("objectNode");
            }
            // A null identifier matches every object handed in; otherwise the object must carry
            // exactly this NodeIdentifier.
            if (ObjectNodeIdentifier == null || objectNode.Attribute(XmlObject.NODE_IDENTIFIER)?.Value == ObjectNodeIdentifier)
            {
                // Only direct Collection children are searched; one whose Name attribute is
                // missing matches only when CollectionName is also null.
                foreach (XElement collectionNode in objectNode.Elements(XmlCollection.COLLECTION).Where(e => CollectionName == (string)e.Attribute(XmlCollection.NAME)))
                {
                    // A fresh element is built per collection, so each matching collection gets
                    // its own node.
                    XElement newObjectNode = CreateObject(ObjectToAdd);
                    collectionNode.Add(newObjectNode);
                }
            }
        }
    }
}
