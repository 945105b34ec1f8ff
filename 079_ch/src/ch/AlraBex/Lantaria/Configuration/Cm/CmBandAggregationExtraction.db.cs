namespace ch.AlraBex.Lantaria.Configuration.Cm
{
	public partial class CmBandAggregationExtraction
	{
		public static readonly string TYPE = CmConfigurationNodeTypeProvider.BandAggregationExtraction.Id.ToString();

		public const string REF_COLLECTION = "bandAggregationExtractions";
	}
}
