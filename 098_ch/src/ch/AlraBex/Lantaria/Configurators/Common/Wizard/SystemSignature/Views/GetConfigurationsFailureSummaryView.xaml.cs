/*
 * Code-behind for the failure summary control; its constructor does nothing but load the
 * markup-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemSignature.Views
{
    /// <summary>
    /// Interaction logic for GetConfigurationsFailureSummaryView.xaml
    /// </summary>
    public partial class GetConfigurationsFailureSummaryView : UserControl
    {
        public GetConfigurationsFailureSummaryView()
        {
            InitializeComponent();
        }
    }
}
