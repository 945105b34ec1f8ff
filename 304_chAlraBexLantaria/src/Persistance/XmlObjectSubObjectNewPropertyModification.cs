/*
 * Appends a property element to a named child Object of each object node that passes the Id
 * filter. No check is made for an existing property of the same name, and a node without that
 * sub-object is left unchanged.
 */
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance
{
    public class XmlObjectSubObjectNewPropertyModification : XmlObjectSubObjectModificationBase
    {
        public XmlProperty PropertyToAdd { get; }

        public XmlObjectSubObjectNewPropertyModification(string objectNodeType, string subObjectName, XmlProperty propertyToAdd, string objectNodeIdentifier = null)
            : base(objectNodeType, subObjectName, objectNodeIdentifier)
        {
            PropertyToAdd = propertyToAdd;
        }

        public override void ApplyModification(XElement objectNode)
        {
            if (TryGetSubObjectNode(objectNode, out var subObject))
            {
                var propertyElement = CreateProperty(PropertyToAdd);
                subObject.Add(propertyElement);
            }
        }
    }
}
