using System;
using System.Linq;
using Opc.Ua;

namespace Calrito.Opc.Ua.Server.Types
{
    public static class DataTypeUtils
    {
        public static NodeId GetDataTypeIdByName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            if (typeof(DataTypeIds).GetField(name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)?.GetValue(null) is NodeId dataTypeId)
            {
                return dataTypeId;
            }
            if (Enum.IsDefined(typeof(BuiltInType), name) && name != nameof(BuiltInType.Null))
            {
                return new NodeId((uint)(BuiltInType)Enum.Parse(typeof(BuiltInType), name));
            }
            return null;
        }

        public static object GetDefaultValueForDataType(NodeId dataTypeId, IEncodeableFactory factory, int valueRank, int arrayLength)
        {
            if (valueRank != ValueRanks.Scalar)
            {
                return arrayLength > 0 ? Enumerable.Range(0, arrayLength).Select(i => GetDefaultValueForDataType(dataTypeId, factory, ValueRanks.Scalar, 0)).ToArray() : null;
            }
            switch (factory.GetComplexTypeInfo(dataTypeId))
            {
                case StructuredTypeInfo structuredTypeInfo:
                    StructuredValue value = structuredTypeInfo.StructureDefinition?.StructureType == StructureType.Union ? new UnionStructuredValue() : new StructuredValue();
                    value.TypeId = structuredTypeInfo.TypeId;
                    value.Initialize(factory);
                    return value;
                case EnumTypeInfo enumTypeInfo:
                    return (int)(enumTypeInfo.EnumDefinition?.Fields.FirstOrDefault()?.Value ?? 0);
            }
            if (dataTypeId == null || dataTypeId.NamespaceIndex != 0 || dataTypeId.IdType != IdType.Numeric)
            {
                return null;
            }
            Type systemType = TypeInfo.GetSystemType((BuiltInType)(uint)dataTypeId.Identifier, ValueRanks.Scalar);
            return systemType != null && systemType.IsValueType ? Activator.CreateInstance(systemType) : null;
        }
    }
}
