/*
 * Base for changes applied to a property element, keyed by the property type it targets, with
 * ApplyModification doing the change.
 */
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance
{
    public abstract class XmlPropertyModification
    {
        public string PropertyType { get; }

        protected XmlPropertyModification(string propertyType)
        {
            PropertyType = propertyType;
        }

        public abstract void ApplyModification(XElement objectNode);
    }
}
