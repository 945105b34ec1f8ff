/*
 * Receives the single device view model and rack forwarded by the front view, stored through the
 * base class's keyed GetValue/SetValue.
 */
using ch.AlraBex.Lantaria.Configurators.Controls.DeviceView;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.SystemLayoutView
{
    public class Vm600Rack1USystemLayoutFrontViewModel : LantariaViewModel
    {
        #region Properties

        public DeviceViewModel DeviceViewModel
        {
            get => GetValue<DeviceViewModel>();
            set => SetValue(value);
        }

        public Vm600Rack1U Rack1U
        {
            get => GetValue<Vm600Rack1U>();
            set => SetValue(value);
        }

        #endregion
    }
}
