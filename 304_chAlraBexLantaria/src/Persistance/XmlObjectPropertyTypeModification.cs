/*
 * Changes the Type attribute of a named Property child, optionally only when its current type
 * equals OldPropertyType. No identifier filter is applied.
 */
using System.Linq;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance
{
    public class XmlObjectPropertyTypeModification : XmlObjectModification
    {
        public string PropertyName { get; }
        public string NewPropertyType { get; }
        public string OldPropertyType { get; }

        public XmlObjectPropertyTypeModification(string objectNodeType, string propertyName, string newPropertyType, string oldPropertyType = null) 
            : base(objectNodeType)
        {
            PropertyName = propertyName;
            NewPropertyType = newPropertyType;
            OldPropertyType = oldPropertyType;
        }

        public override void ApplyModification(XElement objectNode)
        {
            var property = objectNode.Elements("Property").SingleOrDefault(o => o.Attribute("Name") != null && o.Attribute("Name")?.Value == PropertyName);
            // A missing property, or a property without a Type attribute, yields null here and
            // leaves the node unchanged.
            var typeAttribute = property?.Attribute("Type");
            if (typeAttribute != null)
            {
                // Example: with OldPropertyType "A", a property typed "B" keeps "B"; with
                // OldPropertyType null it becomes NewPropertyType either way.
                if (OldPropertyType == null || OldPropertyType == typeAttribute.Value)
                {
                    typeAttribute.Value = NewPropertyType;
                }
            }
        }
    }
}
