namespace ch.AlraBex.Lantaria.Hierarchy
{
	public static class LegacyTypeNameProvider
	{
		public const string CmProcessingBlockTypeName = "CmProcessingBlock";
	}
}
