/*
 * Immutable description of one property, to be written as a Property element with Name, Value and
 * Type attributes.
 */
namespace ch.AlraBex.Lantaria.Persistance
{
    public class XmlProperty: IXmlItem
    {
        public const string PROPERTY = "Property";
        public const string NAME = "Name";
        public const string VALUE = "Value";    
        public const string TYPE = "Type";
        /// <summary>
        /// The PROPERTY_ constants are aliases of NAME, VALUE and TYPE and resolve to the same
        /// attribute names.
        /// </summary>
        public const string PROPERTY_NAME = NAME;
        public const string PROPERTY_VALUE = VALUE;
        public const string PROPERTY_TYPE = TYPE;

        public string PropertyName { get; }
        public string PropertyType { get; }
        public string PropertyValue { get; }

        public XmlProperty(string propertyName, string propertyType, string propertyValue)
        {
            PropertyName = propertyName;
            PropertyType = propertyType;
            PropertyValue = propertyValue;
        }
    }
}
