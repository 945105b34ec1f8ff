using System.Windows.Controls;
using Lantaria.NotifyPropertyChange;
using System.Windows;
using Lantaria.Configuration.Mpc4g2;
using Lantaria.Configurators.Controls.ViewModelCreatorParameters;
using Lantaria.Localization.Packages.Vm600;
using Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using Lantaria.UndoRedo;

namespace Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    /// <summary>
    /// Interaction logic for Mpc4g2ShaftEccentricityProcessingView.xaml
    /// </summary>
    public partial class Mpc4g2ShaftEccentricityProcessingView : UserControl
    {
        public Mpc4g2ShaftEccentricityProcessingView()
        {
            // Loads the XAML, whose only content is an empty StackPanel named RootContainer, so
            // this view starts blank.
            InitializeComponent();
        }
    }
}
