namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal static class KSHDMBXGVC
	{
		public static readonly IHdAnalysisParametersFileDefinition FileDefinition = HdaVectorAnalysisParametersFileDefinition.FileDefinition;
	}
}
