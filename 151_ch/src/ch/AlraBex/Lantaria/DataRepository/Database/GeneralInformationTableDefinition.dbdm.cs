namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public sealed partial class GeneralInformationTableDefinition : ITableDefinition
	{
	}
}
