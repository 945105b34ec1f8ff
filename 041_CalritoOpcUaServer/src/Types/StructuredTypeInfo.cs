using System.Linq;
using System.Runtime.Serialization;
using Opc.Ua;
using Schema = Opc.Ua.Schema.Binary;

namespace Calrito.Opc.Ua.Server.Types
{
    [DataContract]
    public class StructuredTypeInfo : BaseComplexTypeInfo
    {
        private bool m_fieldsFromBaseType;

        public StructuredTypeInfo(ExpandedNodeId typeId, StructureDefinition structureDefinition)
        {
            TypeId = typeId;
            StructureDefinition = structureDefinition;
            BaseDataType = structureDefinition?.BaseDataType;
        }

        public StructuredTypeInfo(Schema.StructuredType structuredType, ExpandedNodeId binaryEncoding, ExpandedNodeId typeId, ExpandedNodeId xmlEncoding)
        {
            StructuredType = structuredType;
            BinaryEncoding = binaryEncoding;
            TypeId = typeId;
            XmlEncoding = xmlEncoding;
        }

        public Schema.StructuredType StructuredType { get; set; }

        [DataMember]
        public StructureDefinition StructureDefinition { get; set; }

        public bool UpdateFieldsFromBaseType(IEncodeableFactory factory)
        {
            if (m_fieldsFromBaseType || StructureDefinition == null)
            {
                return false;
            }
            m_fieldsFromBaseType = true;
            if (!(factory.GetComplexTypeInfo(BaseDataType) is StructuredTypeInfo baseTypeInfo) || baseTypeInfo == this)
            {
                return false;
            }
            baseTypeInfo.UpdateFieldsFromBaseType(factory);
            StructureField[] baseFields = baseTypeInfo.StructureDefinition?.Fields.Where(field => !StructureDefinition.Fields.Any(own => own.Name == field.Name)).ToArray();
            if (baseFields == null || baseFields.Length == 0)
            {
                return false;
            }
            StructureDefinition.Fields.InsertRange(0, baseFields);
            return true;
        }
    }
}
