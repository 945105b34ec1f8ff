using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Hydro.Views.DetailView;

public class HydroFluxProbeViewModel : LantariaViewModelWithTransactionDependency<HydroFluxProbe>
{
    public sealed override HydroFluxProbe Model
    {
        get => GetValue<HydroFluxProbe>();
        set => SetValue(value);
    }

    public HydroFluxProbeViewModel(HydroFluxProbe hydroFluxProbe)
    {
        Model = hydroFluxProbe;
    }
}
