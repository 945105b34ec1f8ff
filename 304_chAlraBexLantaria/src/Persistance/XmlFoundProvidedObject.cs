using System.Xml.XPath;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance
{
    /// <summary>
    /// Provided object together with the element it was read from.
    /// </summary>
    public class XmlFoundProvidedObject : XmlProvidedObject, IXmlFoundItem
    {
        /// <summary>
        /// the node element which is the reference to this provided object element in the document
        /// </summary>
        public XElement ObjectNode
        {
            get;
        }
        /// <summary>
        /// Internal: only created by the conversion helper.
        /// </summary>
        internal XmlFoundProvidedObject(XElement objectNode, string name, string nodeType, string providerId, string reference, string referenceType) : base(name, nodeType, providerId, reference, referenceType)
        {
            ObjectNode = objectNode;
        }
    }
}
