namespace ch.AlraBex.Lantaria.Configuration.Cm
{
	public partial class CmCompositeLineSpectrumDataEntity
	{
		public static readonly string TYPE = CmConfigurationNodeTypeProvider.CompositeLineSpectrum.Id.ToString();

		public const string PROPERTIES_SET = "CompositeLineSpectrumProperties";
	}
}
