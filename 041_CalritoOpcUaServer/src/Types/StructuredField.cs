using System.Runtime.Serialization;
using System.Xml;
using Opc.Ua;

namespace Calrito.Opc.Ua.Server.Types
{
    [DataContract(Namespace = Namespaces.OpcUaXsd)]
    public class StructuredField
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public XmlQualifiedName TypeName { get; set; }

        [DataMember]
        public object Value { get; set; }
    }
}
