using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using Opc.Ua;

namespace Calrito.Opc.Ua.Server.Types
{
    [DataContract(Namespace = Namespaces.OpcUaXsd)]
    public class StructuredValue : IEncodeable
    {
        protected List<StructuredField> m_fields = new List<StructuredField>();

        private StructuredTypeInfo m_typeInfo;

        public StructuredValue()
        {
        }

        [DataMember]
        public ExpandedNodeId TypeId { get; set; }

        [DataMember]
        public XmlQualifiedName TypeName { get; set; }

        public ExpandedNodeId BinaryEncodingId => m_typeInfo?.BinaryEncoding;

        public ExpandedNodeId XmlEncodingId => m_typeInfo?.XmlEncoding;

        [DataMember]
        public IList<StructuredField> Fields => m_fields;

        public void Initialize(IEncodeableFactory factory)
        {
            m_typeInfo = factory.GetComplexTypeInfo(TypeId) as StructuredTypeInfo;
            if (m_typeInfo?.StructureDefinition == null)
            {
                throw new ServiceResultException(StatusCodes.BadNodeIdUnknown, $"No structure definition for the data type {TypeId}.");
            }
            TypeName = m_typeInfo.TypeName;
            m_fields = m_typeInfo.StructureDefinition.Fields.Select(field => new StructuredField {
                Name = field.Name,
                TypeName = factory.GetTypeName(field.DataType),
                Value = field.IsOptional ? null : DataTypeUtils.GetDefaultValueForDataType(field.DataType, factory, field.ValueRank, 0)
            }).ToList();
        }

        public virtual void Encode(IEncoder encoder)
        {
            foreach (StructuredField field in m_fields)
            {
                EncodeField(encoder, field.Name, field);
            }
        }

        public virtual void Decode(IDecoder decoder)
        {
            Initialize(decoder.Context.Factory);
            foreach (StructuredField field in m_fields)
            {
                DecodeField(decoder, field.Name, field);
            }
        }

        protected void EncodeField(IEncoder encoder, string fieldName, StructuredField field)
        {
            encoder.WriteVariant(fieldName, new Variant(field.Value));
        }

        protected void DecodeField(IDecoder decoder, string fieldName, StructuredField field)
        {
            field.Value = decoder.ReadVariant(fieldName).Value;
        }

        public bool IsEqual(IEncodeable encodeable)
        {
            return encodeable is StructuredValue value && value.TypeId == TypeId && value.Fields.Select(field => field.Value).SequenceEqual(m_fields.Select(field => field.Value));
        }

        public override string ToString()
        {
            return "{" + String.Join(", ", m_fields.Select(field => $"{field.Name}: {field.Value}")) + "}";
        }
    }
}
