/*
 * Code-behind that loads the context-selection page's XAML markup.
 */
using System.Windows.Controls;

namespace DevExpress.Xpf.Core.Design.Wizards.ScaffoldingWizard {
    public partial class SelectContextPageView : UserControl {
        public SelectContextPageView() {
            InitializeComponent();
        }
    }
}
