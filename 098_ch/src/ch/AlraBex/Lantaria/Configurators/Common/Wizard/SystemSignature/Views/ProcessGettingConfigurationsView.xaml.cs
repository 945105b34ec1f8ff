/*
 * Code-behind for a user control whose constructor does nothing but load its markup-defined
 * content through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemSignature.Views
{
    /// <summary>
    /// Interaction logic for ProcessGettingConfigurationsView.xaml
    /// </summary>
    public partial class ProcessGettingConfigurationsView : UserControl
    {
        public ProcessGettingConfigurationsView()
        {
            InitializeComponent();
        }
    }
}
