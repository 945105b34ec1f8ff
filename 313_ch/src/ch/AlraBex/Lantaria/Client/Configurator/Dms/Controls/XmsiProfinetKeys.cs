namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
	internal static class XmsiProfinetKeys
	{
		public const string COL_MAPPING_UNIT = "Unit";

		public const string COL_MAPPING_RECTIFIER = "Qualifier";

		public const string COL_MAPPING_BYTE_ORDER = "ByteOrder";

		public const string COL_MAPPING_DATA_TYPE = "DataType";

		public const string COL_MAPPING_BIT_NUMBER = "BitNumber";

		public const string COL_MAPPING_MEMORY_ORDER = "SortId";
	}
}
