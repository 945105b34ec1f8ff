/*
 * Code-behind for the dual mathematical function processing view; its constructor only loads the
 * XAML-defined layout through InitializeComponent.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    /// <summary>
    /// Interaction logic for Mpc4g2DualMathematicalFunctionProcessingView.xaml
    /// </summary>
    public partial class Mpc4g2DualMathematicalFunctionProcessingView : UserControl
    {
        public Mpc4g2DualMathematicalFunctionProcessingView()
        {
            InitializeComponent();
        }
    }
}
