/*
 * Code-behind for the tacho bus line view; its constructor only loads the XAML layout.
 */
using System.Windows;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.BusView.BusLineView.TachoBus
{
    public partial class TachoBusLineView
    {
        public TachoBusLineView()
        {
            InitializeComponent();
        }
    }
}
