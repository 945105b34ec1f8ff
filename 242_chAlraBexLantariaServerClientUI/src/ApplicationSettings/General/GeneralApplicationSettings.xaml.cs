/*
 * Code-behind for the general application settings control; its constructor only loads the
 * XAML-defined content through InitializeComponent.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Server.Client.UI.ApplicationSettings.General
{
    /// <summary>
    /// Interaction logic for GeneralApplicationSettings.xaml
    /// </summary>
    public partial class GeneralApplicationSettings : UserControl
    {
        public GeneralApplicationSettings()
        {
            InitializeComponent();
        }
    }
}
