/*
 * Renames a property by rewriting the Name attribute of the Property child that carries the old
 * name. No identifier filter is used, so it applies to every node passed in.
 */
using System.Linq;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance
{
    public class XmlObjectPropertyNameModification : XmlObjectModification
    {
        public string PropertyName { get; }
        public string NewPropertyName { get; }

        public XmlObjectPropertyNameModification(string objectNodeType, string propertyName, string newPropertyName) 
            : base(objectNodeType)
        {
            PropertyName = propertyName;
            NewPropertyName = newPropertyName;
        }

        public override void ApplyModification(XElement objectNode)
        {
            // No match leaves the node unchanged; two Property children with the old name make
            // SingleOrDefault throw.
            var property = objectNode.Elements("Property").SingleOrDefault(o => o.Attribute("Name") != null && o.Attribute("Name").Value == PropertyName);
            if (property != null)
            {
                property.Attribute("Name").Value = NewPropertyName;
            }
        }
    }
}
