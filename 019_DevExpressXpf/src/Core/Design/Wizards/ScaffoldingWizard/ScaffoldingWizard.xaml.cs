/*
 * Code-behind for the wizard's main user control, which only loads its XAML markup when
 * constructed.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Threading;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.Core;
using DevExpress.Design.Mvvm.Environment;

namespace DevExpress.Xpf.Core.Design.Wizards.ScaffoldingWizard {
    public partial class ScaffoldingWizard : UserControl {
        public ScaffoldingWizard() {
            InitializeComponent();
        }
    }
}
