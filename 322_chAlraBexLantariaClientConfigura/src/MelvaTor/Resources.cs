namespace MelvaTor.Data.Applications.Configurator.Resources
{
	internal static class FacilityUnitsListColumnHeaders
	{
		public const string ColumnNamesNavigation = "m_colIndex";

		public const string ColumnNamesName = "m_colName";

		public const string ColumnNamesDescription = "m_colDescription";
	}

	internal static class PointsAttachedListColumnHeaders
	{
		public const string ColumnNamesConfigurationStatus = "Points";
	}

	internal static class FacilityNames
	{
		public const string Name = "Name";

		public const string Description = "Description";
	}

	internal static class FacilityUnitsNodeNames
	{
		public const string Name = "Name";

		public const string Description = "Description";
	}
}
