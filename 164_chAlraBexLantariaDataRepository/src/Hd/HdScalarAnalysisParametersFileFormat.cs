namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal static class HdScalarAnalysisParametersFileFormat
	{
		public static readonly IHdAnalysisParametersFileDefinition FileDefinition = HdScalarAnalysisParametersFileDefinition.FileDefinition;
	}
}
