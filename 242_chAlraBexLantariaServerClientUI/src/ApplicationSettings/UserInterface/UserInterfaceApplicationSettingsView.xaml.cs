using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Server.Client.UI.ApplicationSettings.UserInterface
{
	/// <summary>
	///     Interaction logic for UserInterfaceApplicationSettingsView.xaml
	/// </summary>
	public partial class UserInterfaceApplicationSettingsView : UserControl
	{
		/// <summary>
		/// This class only loads the XAML and holds no logic of its own.
		/// </summary>
		public UserInterfaceApplicationSettingsView()
		{
			this.InitializeComponent();
		}
	}
}
