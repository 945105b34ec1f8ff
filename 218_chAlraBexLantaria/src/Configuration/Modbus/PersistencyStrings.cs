namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
	internal static class PersistencyStrings
	{
		public const string NODE_FACILITYUNITS = "FacilityUnits";
		public const string NODE_PROCESSINGBLOCKS = "ProcessingBlocks";
		public const string NODE_POINT = "Points/Point";
		public const string NODE_NAME = "Name";
		public const string NODE_PROCESSINGBLOCKSREFS = "ProcessingBlocks/*";
		public const string ATTRIBUTE_ID = "id";
		public const string ATTRIBUTE_REF = "refid";
		public const string ATTRIBUTE_TYPE = "xsi:type";
		public const string ATTRIBUTE_PROPERTY_NAME = "Name";
		public const string ATTRIBUTE_TYPE_STRING = "System.String";
	}

	internal static class LantariaPersistencyStrings
	{
		public const string AconcaguaDataSelected = "Selected";
		public const string AconcaguaDataTransformEnabled = "TransformEnabled";
	}
}
