namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public interface IDatabaseAnalysisParametersAccess : IAnalysisParametersAccess
	{
		IEnumerable<AnalysisParametersTableDefinition> AnalysisParametersTableDefinitions { get; }
	}
}
