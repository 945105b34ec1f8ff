/*
 * Code-behind for a XAML user control whose constructor only loads its markup.
 */
namespace DevExpress.Xpf.Scheduling.Design {
    using System.Windows;
    using System.Windows.Controls;

    public partial class ItemsSourceMappingsCustomConfigurator : UserControl {
        public ItemsSourceMappingsCustomConfigurator() {
            InitializeComponent();
        }
    }
}
