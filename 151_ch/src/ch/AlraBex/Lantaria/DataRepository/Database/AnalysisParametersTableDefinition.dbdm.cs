namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public abstract partial class AnalysisParametersTableDefinition : ITableDefinition
	{
	}
}
