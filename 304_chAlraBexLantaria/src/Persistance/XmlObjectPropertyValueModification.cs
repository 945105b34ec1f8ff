/*
 * Rewrites the Value attribute of one named Property child, either to a fixed string or to the
 * result of a function applied to the current value. The first constructor supplies
 * NewPropertyValue and an optional old-value filter. The second supplies the function and leaves
 * both strings null, so it rewrites the property whatever it holds.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance
{
    public class XmlObjectPropertyValueModification : XmlObjectModification
    {
        public string PropertyName { get; }
        public string OldPropertyValue { get; }
        public string NewPropertyValue { get; }

        public XmlObjectPropertyValueModification(string objectNodeType, string propertyName, string oldPropertyValue, string newPropertyValue, string objectName = null, string objectNodeIdentifier = null)
            : base(objectNodeType, objectName, objectNodeIdentifier)
        {
            PropertyName = propertyName;
            OldPropertyValue = oldPropertyValue;
            NewPropertyValue = newPropertyValue;
        }

        public XmlObjectPropertyValueModification(string objectNodeType, string propertyName, Func<string, string> getNewValue, string objectName = null, string objectNodeIdentifier = null)
            : base(objectNodeType, objectName, objectNodeIdentifier)
        {
            PropertyName = propertyName;
            _getNewValue = getNewValue;
        }

        public override void ApplyModification(XElement objectNode)
        {
            var property = objectNode.Elements("Property").SingleOrDefault(o =>
            {
                if (o.Attribute("Name") != null && o.Attribute("Name").Value == PropertyName && (OldPropertyValue == null || o.Attribute("Type") != null && o.Attribute("Type").Value == OldPropertyValue))
                {
                    // The Id check depends only on objectNode, so when it fails no candidate
                    // matches and the node is left unchanged.
                    return ObjectNodeIdentifier == null || objectNode.Attribute("Id") != null && objectNode.Attribute("Id").Value == ObjectNodeIdentifier;
                }
                return false;
            });
            if (property != null)
            {
                // The constructor used decides this branch. For example, with the function v => v
                // + "0", a Value of "5" becomes "50"; without a function, NewPropertyValue is
                // written as is.
                if (_getNewValue == null)
                {
                    property.Attribute("Value").Value = NewPropertyValue;
                }
                else
                {
                    var attribute = property.Attribute("Value");
                    attribute.Value = _getNewValue.Invoke(attribute.Value);
                }
            }
        }

        private readonly Func<string, string> _getNewValue;
    }
}
