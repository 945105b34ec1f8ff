namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal static class KSHDMBXGUY
	{
		public static readonly IHdAnalysisParametersFileDefinition FileDefinition = HdaSpectrumAnalysisParametersFileDefinition.FileDefinition;
	}
}
