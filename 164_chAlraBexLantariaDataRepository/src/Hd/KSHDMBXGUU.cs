namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal static class KSHDMBXGUU
	{
		public static readonly IHdAnalysisParametersFileDefinition FileDefinition = HdScalarAnalysisParametersFileDefinition.FileDefinition;
	}
}
