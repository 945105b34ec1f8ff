/*
 * Code-behind for the dual-shaft relative processing view; the partial class names no base type
 * here, and its constructor only loads the XAML through InitializeComponent.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Wpf.Services;
using System.Windows;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    /// <summary>
    ///     Interaction logic for Mpc4g2DualShaftRelativeProcessingView.xaml
    /// </summary>
    public partial class Mpc4g2DualShaftRelativeProcessingView
    {
        public Mpc4g2DualShaftRelativeProcessingView()
        {
            InitializeComponent();
        }
    }
}
