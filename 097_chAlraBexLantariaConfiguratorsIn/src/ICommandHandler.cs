namespace ch.AlraBex.Lantaria.Configurators.Infrastructure
{
	public interface ICommandHandler
	{
		void RegisterCommands();

		void UnregisterCommands();
	}
}
