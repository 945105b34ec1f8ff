/*
 * Overwrites or adds the Id attribute of every node passed in, with no identifier filter.
 */
using System;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance
{
    public class XmlObjectNodeIdentifierModification : XmlObjectModification
    {
        public Func<string> NewObjectNodeIdentifier { get; }

        public XmlObjectNodeIdentifierModification(string objectNodeType, Func<string> newAttributeValue) 
            : base(objectNodeType)
        {
            NewObjectNodeIdentifier = newAttributeValue;
        }

        public override void ApplyModification(XElement objectNode)
        {
            // The factory runs once per node, so it can return a distinct value each time; a null
            // result removes the attribute.
            objectNode.SetAttributeValue("Id", NewObjectNodeIdentifier());
        }
    }
}
