namespace ch.AlraBex.Lantaria.Configuration.Cm
{
	public partial class CmAggregatedScalarDataEntity
	{
		public static readonly string TYPE = CmConfigurationNodeTypeProvider.AggregatedValue.Id.ToString();

		public const string PROPERTIES_SET = "AggregatedValueProperties";
	}
}
