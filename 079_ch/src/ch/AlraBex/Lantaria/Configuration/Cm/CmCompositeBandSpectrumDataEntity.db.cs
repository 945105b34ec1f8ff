namespace ch.AlraBex.Lantaria.Configuration.Cm
{
	public partial class CmCompositeBandSpectrumDataEntity
	{
		public static readonly string TYPE = CmConfigurationNodeTypeProvider.CompositeBandSpectrum.Id.ToString();

		public const string PROPERTIES_SET = "CompositeBandSpectrumProperties";
	}
}
