namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition
{
	public interface ILantariaUserGeneratedEventDefinition : ILantariaEventDefinition
	{
	}
}
