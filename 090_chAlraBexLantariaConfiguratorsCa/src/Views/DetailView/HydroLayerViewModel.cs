using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Hydro.Views.DetailView;

public class HydroLayerViewModel : LantariaViewModelWithTransactionDependency<HydroLayer>
{
    public sealed override HydroLayer Model
    {
        get => GetValue<HydroLayer>();
        set => SetValue(value);
    }

    public HydroLayerViewModel(HydroLayer hydroLayer)
    {
        Model = hydroLayer;
    }
}
