using ch.AlraBex.Lantaria.Wpf.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Core.Commands
{
	public static class CaptureGlobalCommands
	{
		public static AsyncCompositeCommand ConnectToServerCommand = new AsyncCompositeCommand();
		public static AsyncCompositeCommand ConnectToRecentServerCommand = new AsyncCompositeCommand();
		public static AsyncCompositeCommand SaveAsServerCommand = new AsyncCompositeCommand();
		public static AsyncCompositeCommand ApplyChangesCommand = new AsyncCompositeCommand();
		public static AsyncCompositeCommand RevertToActiveConfiguration = new AsyncCompositeCommand();
	}
}
