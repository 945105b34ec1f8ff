namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal static class HdVectorAnalysisParametersFileFormat
	{
		public static readonly IHdAnalysisParametersFileDefinition FileDefinition = HdaVectorAnalysisParametersFileDefinition.FileDefinition;
	}
}
