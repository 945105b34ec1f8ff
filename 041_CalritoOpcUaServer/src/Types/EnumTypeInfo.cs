using System.Linq;
using System.Runtime.Serialization;
using Opc.Ua;
using Schema = Opc.Ua.Schema.Binary;

namespace Calrito.Opc.Ua.Server.Types
{
    [DataContract]
    public class EnumTypeInfo : BaseComplexTypeInfo
    {
        public EnumTypeInfo(EnumDefinition enumDefinition, EnumerationType enumerationType)
        {
            EnumDefinition = enumDefinition;
            EnumerationType = enumerationType;
        }

        public EnumTypeInfo(Schema.EnumeratedType enumeratedType, ExpandedNodeId binaryEncoding, ExpandedNodeId typeId, ExpandedNodeId xmlEncoding)
        {
            BinaryEncoding = binaryEncoding;
            TypeId = typeId;
            XmlEncoding = xmlEncoding;
            if (enumeratedType?.Value != null && enumeratedType.Value.Length > 0)
            {
                EnumDefinition = new EnumDefinition();
                EnumDefinition.Fields.AddRange(enumeratedType.Value.Select(value => new EnumField {
                    Name = value.Name,
                    DisplayName = new LocalizedText(value.Name),
                    Value = value.Value
                }));
            }
        }

        [DataMember]
        public EnumDefinition EnumDefinition { get; set; }

        [DataMember]
        public EnumerationType EnumerationType { get; set; }
    }
}
