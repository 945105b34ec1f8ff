/*
 * Code-behind for the wizard window, a DevExpress themed window whose constructor only loads the
 * XAML-defined content through InitializeComponent.
 */
using ch.AlraBex.Lantaria.Wpf.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using DevExpress.Xpf.Core;
using Prism.Events;
using System.Windows;

namespace ch.AlraBex.Lantaria.Wpf.Wizard
{
    public partial class LantariaWizardView : ThemedWindow
    {
        public LantariaWizardView()
        {
            InitializeComponent();
        }
    }
}
