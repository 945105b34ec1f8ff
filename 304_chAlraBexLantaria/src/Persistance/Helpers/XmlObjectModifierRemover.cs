/*
 * Removes parts of a serialized object node: CollectionObjectRemover drops the Object entries of a
 * given NodeType from a named TypeData child, and ObjectReferenceRemover drops a named Reference
 * child. Both compare the node's Id attribute with their own identifier field, because only the
 * parent type reaches the base constructor. With no identifier, every node passed in is changed. A
 * missing collection or reference leaves the node untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance.Helpers
{
    public class CollectionObjectRemover : XmlObjectModification
    {
        public CollectionObjectRemover(string parentType, string collectionName, string objectTypeToRemove, string nodeIdentifier = null)
            : base(parentType)
        {
            _collectionName = collectionName;
            _objectTypeToRemove = objectTypeToRemove;
            _nodeIdentifier = nodeIdentifier;
        }

        public override void ApplyModification(XElement objectNode)
        {
            if (_nodeIdentifier == null || objectNode.Attribute("Id") != null && objectNode.Attribute("Id")?.Value == _nodeIdentifier)
            {
                // SingleOrDefault throws InvalidOperationException when two TypeData children
                // share the collection name. When there is none it gives null, and the
                // null-conditional below then skips the removal.
                var collectionElement = objectNode.Elements("TypeData").SingleOrDefault(e => e.Attribute("Name") != null && e.Attribute("Name")?.Value == _collectionName);
                // Matching members are collected first and then removed one at a time from the
                // parent.
                collectionElement?.Elements("Object").Where(e => e.Attribute("NodeType") != null && e.Attribute("NodeType")?.Value == _objectTypeToRemove).ToList().ForEach(e => e.Remove());
            }
        }

        private readonly string _collectionName;
        private readonly string _objectTypeToRemove;
        private readonly string _nodeIdentifier;

    }

    public class ObjectReferenceRemover : XmlObjectModification
    {
        public ObjectReferenceRemover(string parentType, string propertyName, string nodeIdentifier = null)
            : base(parentType)
        {
            _propertyName = propertyName;
            _nodeIdentifier = nodeIdentifier;
        }

        public override void ApplyModification(XElement objectNode)
        {
            if ((_nodeIdentifier == null || objectNode.Attribute("Id") != null && objectNode.Attribute("Id")?.Value == _nodeIdentifier))
            {
                // As above, two Reference children with the same Name make SingleOrDefault throw.
                var propertyElement = objectNode.Elements("Reference").SingleOrDefault(o => o.Attribute("Name") != null && o.Attribute("Name")?.Value == _propertyName);
                if (propertyElement == null)
                {
                    return;
                }
                propertyElement.Remove();
            }
        }

        private readonly string _propertyName;
        private readonly string _nodeIdentifier;


    }


}
