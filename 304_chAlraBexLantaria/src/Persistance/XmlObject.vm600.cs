namespace ch.AlraBex.Lantaria.Persistance
{
    public partial class XmlObject
    {
        public XmlObject(string nodeIdentifier, string nodeType, IXmlItem[] xmlItems, string name = null, string refId = null) : this(string.IsNullOrEmpty(nodeIdentifier) ? refId : nodeIdentifier, nodeType, xmlItems, name)
        {
        }
    }
}
