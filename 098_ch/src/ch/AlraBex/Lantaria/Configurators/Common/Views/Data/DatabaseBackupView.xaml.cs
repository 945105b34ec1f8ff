/*
 * Code-behind for the database backup control; its constructor only loads the XAML-defined
 * content.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Data
{
    public partial class DatabaseBackupView : UserControl
    {
        public DatabaseBackupView()
        {
            this.InitializeComponent();
        }
    }
}
