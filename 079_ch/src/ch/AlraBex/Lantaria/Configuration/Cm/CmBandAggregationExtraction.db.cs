namespace ch.AlraBex.Lantaria.Configuration.Cm
{
	public partial class CmBandAggregationExtraction
	{
		public static readonly string TYPE = CmConfigurationNodeTypeProvider.BandAggregationExtraction.Id.ToString();

		public const string REF_COLLECTION = "bandAggregationExtractions";

		public const string BAND_ID_PROPERTY = nameof(Band);

		public const string AGGREGATED_SCALAR_PROPERTY = nameof(AggregatedScalarDataEntity);

		public const string DOMINANT_BASKET_PROPERTY = nameof(DominantBasketScalarDataEntity);

		public const string AGGREGATED_LINE_PROPERTY = nameof(AggregatedFrequencyLineDataEntity);
	}
}
