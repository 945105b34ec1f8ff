/*
 * Code-behind for a WPF user control whose constructor only loads the layout defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.ChannelProcessing;

/// <summary>
/// Interaction logic for XmxQuadJournalBearingVibrationWizardView.xaml
/// </summary>
public partial class XmxQuadJournalBearingVibrationWizardView : UserControl
{
  public XmxQuadJournalBearingVibrationWizardView()
  {
    InitializeComponent();
  }
}
