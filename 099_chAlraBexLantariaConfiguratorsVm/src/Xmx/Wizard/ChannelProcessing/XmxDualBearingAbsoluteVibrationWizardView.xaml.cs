/*
 * Code-behind for the dual bearing absolute vibration wizard page; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.ChannelProcessing;

public partial class XmxDualBearingAbsoluteVibrationWizardView : UserControl
{
    public XmxDualBearingAbsoluteVibrationWizardView()
    {
        InitializeComponent();
    }
}
