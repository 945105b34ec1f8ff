/*
 * Code-behind for the raw bus line view; its constructor only loads the XAML layout.
 */
using System.Windows;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.BusView.BusLineView.RawBus
{
    public partial class RawBusLineView
    {       
        public RawBusLineView()
        {
            InitializeComponent();
        }
    }
}
