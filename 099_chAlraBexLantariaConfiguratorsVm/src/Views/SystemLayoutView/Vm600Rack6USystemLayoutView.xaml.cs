/*
 * Code-behind for the rack layout view, and its constructor only loads the XAML content through
 * InitializeComponent.
 */
using System.Windows.Controls;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.SystemLayoutView
{
    /// <summary>
    /// Interaction logic for Vm600Rack6USystemLayoutView.xaml
    /// </summary>
    public partial class Vm600Rack6USystemLayoutView
    {
        public Vm600Rack6USystemLayoutView()
        {
            InitializeComponent();
        }
    }
}
