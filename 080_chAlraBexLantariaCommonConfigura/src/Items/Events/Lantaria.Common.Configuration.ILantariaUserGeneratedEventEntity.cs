namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events
{
	public interface ILantariaUserGeneratedEventEntity : ILantariaProvidedEventEntity
	{
	}
}
