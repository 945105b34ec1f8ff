/*
 * Code-behind for the generation log page that only loads its XAML content.
 */
using System.Windows.Controls;

namespace DevExpress.Xpf.Core.Design.Wizards.ScaffoldingWizard {
    public partial class GenerationLogPageView : UserControl {
        public GenerationLogPageView() {
            InitializeComponent();
        }
    }
}
