/*
 * Renames a named child Object of matching object nodes by rewriting its Name attribute. No
 * identifier reaches the base, so every node passed in is searched, and one without the sub-object
 * is left unchanged.
 */
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance
{
    public class XmlObjectSubObjectNameModification : XmlObjectSubObjectModificationBase
    {
        public string NewSubObjectName { get; }

        public XmlObjectSubObjectNameModification(string objectNodeType, string subObjectName, string newSubObjectName) 
            : base(objectNodeType, subObjectName)
        {
            NewSubObjectName = newSubObjectName;
        }

        public override void ApplyModification(XElement objectNode)
        {
            if (TryGetSubObjectNode(objectNode, out var subObject))
            {
                subObject.Attribute("Name").Value = NewSubObjectName;
            }
        }

    }
}
