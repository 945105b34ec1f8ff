/*
 * Immutable description of an object supplied by a provider: name, node type, provider id and a
 * typed reference, with constants for the matching element and attribute names. CreateObject in
 * XmlObjectModification handles only XmlProperty, XmlObject and XmlCollection items, so an
 * instance placed among an XmlObject's items is not written there.
 */
namespace ch.AlraBex.Lantaria.Persistance
{
    public class XmlProvidedObject: IXmlItem
    {
        public const string PROVIDED_OBJECT = "ProvidedObject";
        public const string NAME = "Name";
        public const string NODE_TYPE = "NodeType";
        public const string PROVIDER_ID = "ProviderId";
        public const string REFERENCE = "Reference";
        public const string REFERENCE_TYPE = "ReferenceType";

        public string Name { get; }
        public string NodeType { get; }
        public string ProviderId { get; }
        public string Reference { get; }
        public string ReferenceType { get; }

        public XmlProvidedObject(string name, string nodeType, string providerId, string reference, string referenceType)
        {
            Name = name;
            NodeType = nodeType;
            ProviderId = providerId;
            Reference = reference;
            ReferenceType = referenceType;
        }

    }
}
