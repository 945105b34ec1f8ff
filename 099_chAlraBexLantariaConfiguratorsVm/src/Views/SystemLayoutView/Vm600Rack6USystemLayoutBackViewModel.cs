/*
 * Holds the device list and rack that the back view copies in from its dependency properties, so
 * the view's inner elements can bind to them. Both setters store the value through the base
 * class's SetValue.
 */
using System.Collections.ObjectModel;
using ch.AlraBex.Lantaria.Configurators.Controls.DeviceView;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.SystemLayoutView
{
    public class Vm600Rack6USystemLayoutBackViewModel : LantariaViewModel
    {
        public ObservableCollection<DeviceViewModel> DeviceViewModels
        {
            get => GetValue<ObservableCollection<DeviceViewModel>>();
            set => SetValue(value);
        }

        public Vm600Rack6U Rack6U
        {
            get => GetValue<Vm600Rack6U>();
            set => SetValue(value);
        }
    }
}
