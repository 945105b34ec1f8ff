namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal static class HdSpectrumAnalysisParametersFileFormat
	{
		public static readonly IHdAnalysisParametersFileDefinition FileDefinition = HdaSpectrumAnalysisParametersFileDefinition.FileDefinition;
	}
}
