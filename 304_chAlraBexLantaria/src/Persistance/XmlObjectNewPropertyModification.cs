/*
 * Appends a property element to each object node that passes the Id filter, optionally only when
 * the node has no Property child with that name yet.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance
{
    public class XmlObjectNewPropertyModification : XmlObjectModification
    {
        public XmlProperty PropertyToAdd { get; }
        public bool OnlyIfNotExisting { get; }

        public XmlObjectNewPropertyModification(string objectNodeType, XmlProperty propertyToAdd, string objectNodeIdentifier = null, bool onlyIfNotExisting = false) 
            : base(objectNodeType, null, objectNodeIdentifier)
        {
            PropertyToAdd = propertyToAdd;
            OnlyIfNotExisting = onlyIfNotExisting;
        }

        public override void ApplyModification(XElement objectNode)
        {
            if (ObjectNodeIdentifier == null || objectNode.Attribute("Id") != null && objectNode.Attribute("Id").Value == ObjectNodeIdentifier)
            {
                // With OnlyIfNotExisting false the children are not scanned, so a second Property
                // with the same name can be added. The scan looks at direct children only.
                if (!OnlyIfNotExisting || !objectNode.Elements().Any(e => e.Name.LocalName.Equals(XmlProperty.PROPERTY) && e.Attribute(XmlProperty.NAME).Value.Equals(PropertyToAdd.PropertyName)))
                {
                    var propertyElement = CreateProperty(PropertyToAdd);
                    objectNode.Add(propertyElement);
                }
            }
        }
    }
}
