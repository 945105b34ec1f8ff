/*
 * Inserts a copy of an XmlObject as a new child of each object node whose Id matches the
 * configured identifier, or of every node passed in when none is set.
 */
using System;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance
{
    public class XmlObjectNewObjectModification : XmlObjectModification
    {
        public XmlObject ObjectToAdd { get; }

        public XmlObjectNewObjectModification(string objectNodeType, XmlObject objectToAdd, string objectNodeIdentifier = null) 
            : base(objectNodeType)
        {
            if (objectToAdd.Name == null)
            {
                throw new ArgumentException(@"Object name must be specified if an object should be added to a xml object node");
            }
            // Without a target identifier, every matching node would receive a child with the same
            // fixed identifier. GenerateNewNodeIdentifier gives each inserted copy its own Guid
            // instead.
            if (!string.IsNullOrEmpty(objectToAdd.NodeIdentifier) && string.IsNullOrEmpty(objectNodeIdentifier))
            {
                throw new ArgumentException(@"Currently not supported, if a object node identifier should be generated on migration use the parameter in the constructor");
            }
            ObjectToAdd = objectToAdd;
            ObjectNodeIdentifier = objectNodeIdentifier;
        }

        public override void ApplyModification(XElement objectNode)
        {
            if (objectNode == null) throw new ArgumentNullException(nameof(objectNode));
            if (ObjectNodeIdentifier == null || objectNode.Attribute("Id")?.Value == ObjectNodeIdentifier)
            {
                // CreateObject runs on every call, so each node gets a separately built element.
                var objectElement = CreateObject(ObjectToAdd);
                objectNode.Add(objectElement);
            }
        }
    }
}
