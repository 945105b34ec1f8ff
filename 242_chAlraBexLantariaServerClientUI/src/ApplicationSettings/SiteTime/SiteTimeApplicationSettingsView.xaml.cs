using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Server.Client.UI.ApplicationSettings.SiteTime
{
	/// <summary>
	///     Interaction logic for SiteTimeApplicationSettingsView.xaml
	/// </summary>
	public partial class SiteTimeApplicationSettingsView : UserControl
	{
		/// <summary>
		/// This class only loads the XAML and holds no logic of its own.
		/// </summary>
		public SiteTimeApplicationSettingsView()
		{
			this.InitializeComponent();
		}
	}
}
