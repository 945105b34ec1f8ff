using Prism.Commands;

namespace ch.AlraBex.Lantaria.Server.Client.Infrastructure
{
	public static class GlobalCommands
	{
		public static readonly CompositeCommand QuitApplicationCommand = new CompositeCommand();
	}
}
