using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;
using Opc.Ua;

namespace Calrito.Opc.Ua.Server.Types
{
    public static class EncodeableFactoryExtensions
    {
        private class ComplexTypeInfoTable
        {
            public NamespaceTable NamespaceUris;

            public Dictionary<NodeId, BaseComplexTypeInfo> TypeInfos = new Dictionary<NodeId, BaseComplexTypeInfo>();
        }

        private static readonly ConditionalWeakTable<IEncodeableFactory, ComplexTypeInfoTable> s_tables = new ConditionalWeakTable<IEncodeableFactory, ComplexTypeInfoTable>();

        public static void AddComplexTypeInfo(this IEncodeableFactory factory, BaseComplexTypeInfo typeInfo, NamespaceTable namespaceUris)
        {
            ComplexTypeInfoTable table = s_tables.GetOrCreateValue(factory);
            lock (table)
            {
                table.NamespaceUris = namespaceUris;
                table.TypeInfos[ExpandedNodeId.ToNodeId(typeInfo.TypeId, namespaceUris)] = typeInfo;
            }
            System.Type systemType = typeof(int);
            if (typeInfo is StructuredTypeInfo structuredTypeInfo)
            {
                systemType = structuredTypeInfo.StructureDefinition?.StructureType == StructureType.Union ? typeof(UnionStructuredValue) : typeof(StructuredValue);
            }
            factory.AddEncodeableType(typeInfo.TypeId, systemType);
            factory.AddEncodeableType(typeInfo.BinaryEncoding, systemType);
            factory.AddEncodeableType(typeInfo.XmlEncoding, systemType);
        }

        public static BaseComplexTypeInfo GetComplexTypeInfo(this IEncodeableFactory factory, ExpandedNodeId typeId)
        {
            if (factory == null || typeId == null || !s_tables.TryGetValue(factory, out ComplexTypeInfoTable table))
            {
                return null;
            }
            lock (table)
            {
                NodeId nodeId = ExpandedNodeId.ToNodeId(typeId, table.NamespaceUris);
                return nodeId != null && table.TypeInfos.TryGetValue(nodeId, out BaseComplexTypeInfo typeInfo) ? typeInfo : null;
            }
        }

        public static XmlQualifiedName GetTypeName(this IEncodeableFactory factory, NodeId dataTypeId)
        {
            BaseComplexTypeInfo typeInfo = factory.GetComplexTypeInfo(dataTypeId);
            if (typeInfo != null)
            {
                return typeInfo.TypeName;
            }
            return dataTypeId != null && dataTypeId.NamespaceIndex == 0 && dataTypeId.IdType == IdType.Numeric ? new XmlQualifiedName(((BuiltInType)(uint)dataTypeId.Identifier).ToString(), Namespaces.OpcBinarySchema) : null;
        }
    }
}
