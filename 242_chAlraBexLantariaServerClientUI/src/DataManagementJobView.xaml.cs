/*
 * Code-behind for the data management job view; the constructor only loads the XAML-defined
 * content through InitializeComponent.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Server.Client.UI
{
    /// <summary>
    /// Interaction logic for DataManagementJobView.xaml
    /// </summary>
    public partial class DataManagementJobView : UserControl
    {
        public DataManagementJobView()
        {
            InitializeComponent();
        }
    }
}
