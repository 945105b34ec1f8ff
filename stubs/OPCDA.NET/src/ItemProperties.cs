// Stands in for the OPC DA client library: item property descriptions and values.
using System.Runtime.InteropServices;

namespace OPCDA.NET
{
	public class ItemPropertyDescription
	{
		public int PropertyID { get; set; }

		public string Description { get; set; }

		public VarEnum DataType { get; set; }
	}

	public class ItemPropertyData
	{
		public int PropertyID { get; set; }

		public object Data { get; set; }

		public int Error { get; set; }
	}
}
