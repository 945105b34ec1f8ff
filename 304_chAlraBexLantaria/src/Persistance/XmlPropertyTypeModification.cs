/*
 * Replaces the Type attribute of a property element, by default with the type name stripped of
 * assembly details.
 */
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance
{
    public class XmlPropertyTypeModification : XmlPropertyModification
    {
        public string NewPropertyType { get; }

        public XmlPropertyTypeModification(string propertyType)
            : this(propertyType, Regex.Replace(propertyType, @",\s*[^,\[\]]+(,\s*(Version|Culture|PublicKeyToken)=[^,\[\]]*)+", string.Empty))
        {
        }

        public XmlPropertyTypeModification(string propertyType, string newPropertyType) 
            : base(propertyType)
        {
            NewPropertyType = newPropertyType;
        }

        public override void ApplyModification(XElement objectNode)
        {
            objectNode.Attribute("Type").Value = NewPropertyType;
        }
    }
}
