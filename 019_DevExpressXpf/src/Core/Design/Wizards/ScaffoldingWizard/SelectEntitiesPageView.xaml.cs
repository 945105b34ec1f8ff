/*
 * Code-behind for the entity-selection page view, which loads its XAML markup when constructed.
 */
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Core.Design.Wizards.ScaffoldingWizard {
    /// <summary>
    /// Interaction logic for SelectEntitiesPageView.xaml
    /// </summary>
    public partial class SelectEntitiesPageView : UserControl {
        public SelectEntitiesPageView() {
            InitializeComponent();
        }
    }
}
