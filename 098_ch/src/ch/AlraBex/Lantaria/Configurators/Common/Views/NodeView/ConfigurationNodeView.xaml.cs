using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.NodeView
{
	/// <summary>
	/// Interaction logic for ConfigurationNodeView.xaml
	/// </summary>
	public partial class ConfigurationNodeView : UserControl
	{
		/// <summary>
		/// initializes a new instance of <see cref="ConfigurationNodeView"/>
		/// </summary>
		public ConfigurationNodeView()
		{
			// Builds the content declared in the XAML file.
			InitializeComponent();
		}
	}
}
