namespace ch.AlraBex.Lantaria.Configuration.Cm
{
	public static class CmNodeDataMemberNames
	{
		public const string AggregatedValue = "CMAggregatedValue";

		public const string DominantBasket = "CMDominantBasket";

		public const string CompositeBandSpectrum = "CMCompositeBandSpectrum";

		public const string CompositeLineSpectrum = "CMCompositeLineSpectrum";
	}
}
