/*
 * Code-behind for the rotor expansion collar processing view; beyond loading the matching XAML, it
 * holds no logic of its own.
 */
using System.Windows.Controls;
using ch.AlraBex.Lantaria.NotifyPropertyChange;
using System.Windows;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    /// <summary>
    /// Interaction logic for Mpc4g2RotorExpansionCollarProcessingView.xaml
    /// </summary>
    public partial class Mpc4g2RotorExpansionCollarProcessingView : UserControl
    {
        public Mpc4g2RotorExpansionCollarProcessingView()
        {
            // Builds the element tree declared in the XAML; no data context is set here.
            InitializeComponent();
        }
    }
}
