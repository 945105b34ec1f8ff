/*
 * Code-behind for the reference clock settings view; its constructor only builds the XAML-defined
 * user interface by calling InitializeComponent.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Server.Client.UI.ApplicationSettings.ReferenceClock
{
	/// <summary>
	///     Interaction logic for ReferenceClockApplicationSettingsView.xaml
	/// </summary>
	public partial class ReferenceClockApplicationSettingsView : UserControl
	{
		public ReferenceClockApplicationSettingsView()
		{
			this.InitializeComponent();
		}
	}
}
