/*
 * Replaces the NodeType attribute value of object nodes, limited to nodes whose Id matches when an
 * identifier is given.
 */
using System;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance
{
    public class XmlObjectNodeTypeModification : XmlObjectModification
    {
        public string NewObjectNodeType { get; }

        public XmlObjectNodeTypeModification(string objectNodeType, string newObjectNodeType, string objectNodeIdentifier = null) 
            : base(objectNodeType, null, objectNodeIdentifier)
        {
            NewObjectNodeType = newObjectNodeType;
        }

        public override void ApplyModification(XElement objectNode)
        {
            if (ObjectNodeIdentifier == null || ObjectNodeIdentifier == objectNode.Attribute("Id")?.Value)
            {
                // Expects the node to already carry a NodeType attribute; its value is replaced in
                // place rather than a new attribute being added.
                objectNode.Attribute("NodeType").Value = NewObjectNodeType;
            }
        }
    }
}
