/*
 * Holds the application-wide commands as static fields, so any code can reach the same command
 * object through the class name without it being injected. Each field gets its own
 * AsyncCompositeCommand when the class is first used, and no two fields share an instance. Code
 * that acts on a command and code that triggers it meet by using the same field.
 */
using ch.AlraBex.Lantaria.Wpf.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Infrastructure
{
	public static class GlobalCommands
	{
		/// <summary>
		/// The fields are public and not readonly. Assigning a new instance to one replaces it only
		/// for later readers, while any reference taken earlier still points to the old object.
		/// </summary>
		public static AsyncCompositeCommand QuitApplicationCommand = new AsyncCompositeCommand();
		public static AsyncCompositeCommand CloseConfigurationCommand = new AsyncCompositeCommand();
		public static AsyncCompositeCommand OpenConfigurationFileCommand = new AsyncCompositeCommand();
		public static AsyncCompositeCommand DuplicateConfigurationFileCommand = new AsyncCompositeCommand();
		public static AsyncCompositeCommand ConnectToSystemCommand = new AsyncCompositeCommand();
		public static AsyncCompositeCommand ConnectToRecentSystemCommand = new AsyncCompositeCommand();
		public static AsyncCompositeCommand CreateConfigurationCommand = new AsyncCompositeCommand();
		public static AsyncCompositeCommand CreateEmptySystemConfigurationCommand = new AsyncCompositeCommand();
		public static AsyncCompositeCommand SaveAsFileCommand = new AsyncCompositeCommand();
		public static AsyncCompositeCommand ExportCommand = new AsyncCompositeCommand();
		public static AsyncCompositeCommand SaveCommand = new AsyncCompositeCommand();
		public static AsyncCompositeCommand EncryptProjectSourceFileCommand = new AsyncCompositeCommand();
		public static AsyncCompositeCommand DecryptProjectSourceFileCommand = new AsyncCompositeCommand();
		/// <summary>
		/// The editing commands, from copy through paste settings, follow the same pattern as the
		/// file and connection commands above.
		/// </summary>
		public static AsyncCompositeCommand CopyCommand = new AsyncCompositeCommand();
		public static AsyncCompositeCommand UndoCommand = new AsyncCompositeCommand();
		public static AsyncCompositeCommand RedoCommand = new AsyncCompositeCommand();
		public static AsyncCompositeCommand PasteCommand = new AsyncCompositeCommand();
		public static AsyncCompositeCommand PasteSettingsCommand = new AsyncCompositeCommand();
		public static AsyncCompositeCommand DisplaySystemActivationWizardCommand = new AsyncCompositeCommand();
		public static AsyncCompositeCommand DisplaySystemSignatureWizardCommand = new AsyncCompositeCommand();
		public static AsyncCompositeCommand DisplaySensorCatalogCommand = new AsyncCompositeCommand();
		public static AsyncCompositeCommand DisplayOptionsCommand = new AsyncCompositeCommand();
	}
}
