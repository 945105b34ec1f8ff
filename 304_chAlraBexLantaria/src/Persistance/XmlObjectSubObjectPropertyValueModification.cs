/*
 * Rewrites the Value attribute of a named Property inside a named child Object, which is found
 * through TryGetSubObjectNode, so the Id filter and the sub-object lookup come from the base. The
 * first constructor sets a fixed new value and an optional old-value filter. The second supplies a
 * function of the current value and leaves both strings null.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance
{
    public class XmlObjectSubObjectPropertyValueModification : XmlObjectSubObjectModificationBase
    {
        public string PropertyName { get; }
        public string OldPropertyValue { get; }
        public string NewPropertyValue { get; }

        public XmlObjectSubObjectPropertyValueModification(string objectNodeType, string subObjectName, string propertyName, string oldPropertyValue, string newPropertyValue, string objectNodeIdentifier = null)
            : base(objectNodeType, subObjectName, objectNodeIdentifier)
        {
            PropertyName = propertyName;
            OldPropertyValue = oldPropertyValue;
            NewPropertyValue = newPropertyValue;
        }

        public XmlObjectSubObjectPropertyValueModification(string objectNodeType, string subObjectName, string propertyName, Func<string, string> getNewValue, string objectNodeIdentifier = null)
            : base(objectNodeType, subObjectName, objectNodeIdentifier)
        {
            PropertyName = propertyName;
            _getNewValue = getNewValue;
        }

        public override void ApplyModification(XElement objectNode)
        {
            if (TryGetSubObjectNode(objectNode, out var subObject))
            {
                // Candidates are child "Property" elements matched by Name, and OldPropertyValue is
                // compared with their Value attribute.
                var property = subObject.Elements("Property").SingleOrDefault(o => o.Attribute(XmlProperty.NAME) != null && o.Attribute(XmlProperty.NAME).Value == PropertyName && (OldPropertyValue == null || o.Attribute(XmlProperty.VALUE) != null && o.Attribute(XmlProperty.VALUE).Value == OldPropertyValue));
                // No match, including a differing old value, leaves the property untouched; two
                // Property children passing the filter make SingleOrDefault throw.
                if (property != null)
                {
                    // Example: with the function v => v.ToUpper(), a Value of "on" becomes "ON".
                    // Without a function, NewPropertyValue is written, so OldPropertyValue "on"
                    // with NewPropertyValue "off" changes only properties currently holding "on".
                    if (_getNewValue == null)
                    {
                        property.Attribute(XmlProperty.VALUE).Value = NewPropertyValue;
                    }
                    else
                    {
                        var attribute = property.Attribute(XmlProperty.VALUE);
                        attribute.Value = _getNewValue.Invoke(attribute.Value);
                    }
                }
            }
        }

        private readonly Func<string, string> _getNewValue;
    }
}
