// Stands in for the OPC UA DataTypeDefinition attribute types (StructureDefinition, EnumDefinition and their fields).
using System.Collections.Generic;

namespace Opc.Ua
{
	public enum StructureType
	{
		Structure = 0,
		StructureWithOptionalFields = 1,
		Union = 2
	}

	public class DataTypeDefinition
	{
	}

	public class StructureField
	{
		public string Name { get; set; }

		public LocalizedText Description { get; set; }

		public NodeId DataType { get; set; }

		public int ValueRank { get; set; } = ValueRanks.Scalar;

		public UInt32Collection ArrayDimensions { get; set; }

		public uint MaxStringLength { get; set; }

		public bool IsOptional { get; set; }
	}

	public class StructureFieldCollection : List<StructureField>
	{
	}

	public class StructureDefinition : DataTypeDefinition
	{
		public NodeId DefaultEncodingId { get; set; }

		public NodeId BaseDataType { get; set; }

		public StructureType StructureType { get; set; }

		public StructureFieldCollection Fields { get; set; } = new StructureFieldCollection();
	}

	public class EnumField
	{
		public long Value { get; set; }

		public LocalizedText DisplayName { get; set; }

		public LocalizedText Description { get; set; }

		public string Name { get; set; }
	}

	public class EnumFieldCollection : List<EnumField>
	{
	}

	public class EnumDefinition : DataTypeDefinition
	{
		public EnumFieldCollection Fields { get; set; } = new EnumFieldCollection();
	}

	public class EnumValueType
	{
		public long Value { get; set; }

		public LocalizedText DisplayName { get; set; }

		public LocalizedText Description { get; set; }
	}
}
