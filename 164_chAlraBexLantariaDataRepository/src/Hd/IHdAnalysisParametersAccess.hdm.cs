namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public partial interface IHdAnalysisParametersAccess
	{
		new IHdAnalysisParametersWriter GetWriter();

		long GetAnalysisParametersCount(IHdAnalysisParametersFileDefinition fileDefinition);
	}
}
