using ch.AlraBex.Lantaria.Configurators.Controls.PropertiesView;
using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.PropertiesView
{
    public class Vm600ViewModel : PropertiesViewModel<Vm600Rack>
    {
        public sealed override Vm600Rack Model
        {
            get => GetValue<Vm600Rack>();
            set => SetValue(value);
        }

        public Vm600ViewModel(Vm600Rack vm600Rack)
        {
            Model = vm600Rack;
        }
    }
}
