/*
 * Wraps a property read from a Lantaria document together with the source XElement, so callers can
 * reach back to the node it came from.
 */
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance
{
    public class XmlFoundProperty : XmlProperty, IXmlFoundItem
    {
        public XElement PropertyElement
        {
            get;
        }

        /// <summary>
        /// The name may be a dotted hierarchical path, such as "Child.Prop", rather than the
        /// element's own name.
        /// </summary>
        internal XmlFoundProperty(string propertyName, string propertyType, string propertyValue, XElement propertyElement) : base(propertyName, propertyType, propertyValue)
        {
            this.PropertyElement = propertyElement;
        }
    }
}
